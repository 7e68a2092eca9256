/*
 * Expects no template to be licensed, so each name carries the trial suffix in array order;
 * multi-task filtering keeps only style.com.
 */
using System.Linq;
using Obremex.Download.Core;
using Xunit;

namespace Obremex.Download.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void EveryTemplateIsTrialAndOnlyStyleTakesMultiTask()
        {
            Assert.Equal(new[] { "style.com(试用版)", "淘宝(试用版)", "[演示]啄木鸟下载器(试用版)" },
                Template.GetUsableTemplate(true).Select(t => t.Name));
            Assert.Equal(new[] { "style.com(试用版)" }, Template.GetUsableTemplate(true, true).Select(t => t.Name));
        }
    }
}

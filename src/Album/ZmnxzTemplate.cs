/*
 * Defines a demo template's name, number, remark and class names, and creates its paired site
 * object.
 */
using Obremex.Download.Core;
using Obremex.Download.Engine;
namespace Obremex.Download.Album
{
    public class ZmnxzTemplate : TaobaoTemplate
    {
        public ZmnxzTemplate()
        {
            this.Name = "[演示]啄木鸟下载器";
            this.Number = "zmnxz";
            this.Remark = "[演示]啄木鸟下载官网";
            this.TemplateClassName = "ZmnxzTemplate";
            this.SiteClassName = "ZmnxzSite";
        }

        public override Site CreateSiteInstance()
        {
            ZmnxzSite site = new ZmnxzSite();
            // Links the new site back to this template before returning it.
            site.CurrentTemplate = this;
            return site;
        }
    }
}

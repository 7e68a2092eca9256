/*
 * Runs real gathers end to end against pages registered with PageServer, then checks Gather's
 * answer and the files written under a per-test temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obremex.Download.Core;
using Obremex.Download.Engine;
using Xunit;

namespace Obremex.Download.Tests
{
    public class GatherTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with a fresh folder that
        /// doesn't exist yet.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        List<string> Gather(Template template, string url, bool accepted = true)
        {
            List<string> saved = new List<string>();
            Assert.Equal(accepted, GatherManager.Instance.Gather(template.CreateSiteInstance(), url, folder, saved));
            return saved;
        }

        void AssertSaved(string path, string content)
        {
            Assert.Equal(content, File.ReadAllText(Path.Combine(folder, path)));
        }

        [Fact]
        public void StyleGallerySavesEachPhotoFromItsSizedPath()
        {
            // The page is served under /slideshows/ while the test gathers the address without it,
            // so the site is expected to fetch the slideshow form of the address.
            PageServer.Serve("http://www.style.com/slideshows/fashion-shows/resort-2016/x/collection",
                "<script>window.slideshowItems = {\"format\":\"Collection\",\"title\":\"X Resort\",\"items\":[{\"id\":1,\"slidepath\":\"/a/1.jpg\",\"height\":1200,\"width\":800,\"caption\":\"one\",\"tags\":[]},"
                + "{\"id\":2,\"slidepath\":\"http://img.style.com/b/2.jpg\",\"height\":600,\"width\":400,\"caption\":\"two\",\"tags\":[]}],\"canonicalUrl\":\"x\"};</script>");
            // The expected photo addresses put width, then height, before the file name:
            // "/a/1.jpg" at 800 by 1200 is fetched from media.style.com as
            // /image/a/800/1200/1.jpg.
            PageServer.Serve("http://media.style.com/image/a/800/1200/1.jpg", "photo 1");
            PageServer.Serve("http://img.style.com/b/400/600/2.jpg", "photo 2");

            Assert.Equal(2, Gather(new StyleTemplate(), "http://www.style.com/fashion-shows/resort-2016/x/collection").Count);
            // The expected folder is the title, an underscore, then the format.
            AssertSaved("X Resort_Collection/1.jpg", "photo 1");
            AssertSaved("X Resort_Collection/2.jpg", "photo 2");
        }

        [Fact]
        public void StyleRefusedOrMissingGallerySavesNothing()
        {
            Assert.Empty(Gather(new StyleTemplate(), "https://www.style.com/slideshows/fashion-shows/x", false));
            // A refused address returns before any directory is created.
            Assert.False(Directory.Exists(folder));
            Assert.Empty(Gather(new StyleTemplate(), "http://www.style.com/slideshows/fashion-shows/missing"));
        }

        [Fact]
        public void TaobaoReadsTheListedProductsAndTheDemoItsOwn()
        {
            PageServer.Serve("http://shop.taobao.com/list", "<a href=\"//item.taobao.com/item.htm?id=777\">a</a>");
            PageServer.Serve("http://item.taobao.com/item.htm?id=777", "<title>Listed</title><script>auctionImages : [\"//img.taobao.com/p/c.jpg\"]</script>");
            PageServer.Serve("http://item.taobao.com/item.htm?id=12345", "<title>Demo</title><script>auctionImages : [\"//img.taobao.com/p/a.jpg\",\"http://img.taobao.com/p/b.jpg\"]</script>");
            PageServer.Serve("http://img.taobao.com/p/a.jpg", "photo a");
            PageServer.Serve("http://img.taobao.com/p/b.jpg", "photo b");
            PageServer.Serve("http://img.taobao.com/p/c.jpg", "photo c");

            // The list links product 777 once; its title "Listed" names the folder, and its one
            // image is saved.
            Assert.Single(Gather(new TaobaoTemplate(), "http://shop.taobao.com/list"));
            AssertSaved("Listed/c.jpg", "photo c");

            // The same list address is expected to yield product 12345's two photos under "Demo"
            // instead of the listed 777.
            Assert.Equal(2, Gather(new ZmnxzTemplate(), "http://shop.taobao.com/list").Count);
            AssertSaved("Demo/a.jpg", "photo a");
            AssertSaved("Demo/b.jpg", "photo b");
        }
    }
}

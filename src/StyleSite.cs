/*
 * Handles galleries from one fashion site as a Site. init accepts only URLs with the site's fixed
 * prefix. detach_tasks rewrites a show page address to its slideshow form and queues it as a
 * single Set. detach_items then downloads that page and pulls the set name and one photo per
 * slideshow item out of its embedded script data with regular expressions.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.Net;
using Obremex.Download.Core;
using Obremex.Download.Engine;


namespace Obremex.Download
{
    public class StyleSite : Site
    {
        public override bool init(string url)
        {
            if (!url.StartsWith("http://www.style.com/"))
                return false;

            return true;
        }

        public override bool detach_tasks()
        {
            Set set = new Set();
            if (!StartUrl.Contains("/slideshows/"))
            {
                // A URL without "/slideshows/" is assumed to be a show page; inserting that
                // segment turns it into the slideshow page that holds the item data.
                StartUrl = StartUrl.Replace("/fashion-shows/", "/slideshows/fashion-shows/");
            }
            Log.OutputInfo(StartUrl);
            set.Url = StartUrl;
            SelectedSets.Add(set);

            return true;
        }

        public override void detach_items(Set set)
        {
            //采集速度收到指令控制
            if (GatherManager.Instance.EnableRun == false)
                return;

            // Waits at this point while gathering is paused.
            GatherManager.Instance.RunPause();

            string strInput = webRequest.getStringData(set.Url, cc, CurrentTemplate.CharSet, 2, true);
            if (string.IsNullOrEmpty(strInput)) return;

            // Every later match runs only over the text between "slideshowItems" and the first
            // "};", so a page without that block yields no title, name or photos.
            string strArea = RegexHelper.MatchOnceSingleLine(strInput, "slideshowItems(.*?)};");

            string strFormat = RegexHelper.MatchOnceMultiLine(strArea, "(?<=\"format\":\")(.*?)(?=\",)");
            string strTitle = RegexHelper.MatchOnceSingleLine(strArea, "(?<=\"title\":\").*?(?=\")");
            set.Parent.Name = strTitle;
            set.GenerateName(strFormat);
            Log.OutputInfo(strTitle);
            Log.OutputInfo(strFormat);

            string strResult = RegexHelper.MatchOnceSingleLine(strArea, "(?<=\"items\":)(.*?)(?=canonicalUrl)");
            MatchCollection mc = RegexHelper.MatchMultiLine(strResult, "\"id\"(.*?)\"tags\"");

            foreach (Match m in mc)
            {
                string strPhoto = m.Value;
                string strPhotoId = RegexHelper.MatchOnceMultiLine(strPhoto, "(?<=\"id\":)\\d+");
                string strSitePhotoUrl = RegexHelper.MatchOnceMultiLine(strPhoto, "(?<=\"slidepath\":\").*?(?=\")");
                // Relative slide paths are made absolute by prefixing the media host.
                if (strSitePhotoUrl.StartsWith("/"))
                    strSitePhotoUrl = "http://media.style.com/image" + strSitePhotoUrl;

                string strHeight = RegexHelper.MatchOnceMultiLine(strPhoto, "(?<=\"height\":)\\d+(?=,)");
                string strWidth = RegexHelper.MatchOnceMultiLine(strPhoto, "(?<=\"width\":)\\d+(?=,)");
                string filename = Obremex.CommonLib.Net.Uri.getFullFilename(strSitePhotoUrl);

                // Width and height become path segments before the file name, e.g. ".../a/b.jpg"
                // with width 800 and height 1200 becomes ".../a/800/1200/b.jpg"; Replace rewrites
                // every occurrence of the file name in the URL.
                strSitePhotoUrl = strSitePhotoUrl.Replace(filename, strWidth + "/" + strHeight + "/" + filename);

                string strPhotoName = RegexHelper.MatchOnceMultiLine(strPhoto, "(?<=\"caption\":\").*?(?=\")");
                // Photo indexes are 1-based and follow the order of matches.
                set.AddPhoto(Item.createPhoto(set, strPhotoId, set.Photos.Count + 1, strSitePhotoUrl,strPhotoName));
            }
        }

    }
}

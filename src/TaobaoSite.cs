/*
 * Gathers one set from a taobao.com page. It collects the product ids the page links to, then
 * reads each product page: the title names the set, and the image list becomes the set's photos.
 * Each product waits on RunPause, and the loop stops once EnableRun is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obremex.CommonLib.Util;
using Obremex.Download.Core;
using Obremex.Download.Engine;

namespace Obremex.Download
{
    public class TaobaoSite : Site
    {
        /// <summary>
        /// The data packages of the set being gathered, each a list of product ids.
        /// </summary>
        public List<List<string>> DataPages = new List<List<string>>();

        public override bool init(string url)
        {
            return Regex.IsMatch(url, @"^https?://([\w-]+\.)*taobao\.com/");
        }

        public override bool detach_tasks()
        {
            Set set = new Set();
            set.Url = StartUrl;
            SelectedSets.Add(set);
            return true;
        }

        /// <summary>
        /// Adds one package with the product ids that the set's page links to (item.htm?id=...).
        /// </summary>
        public virtual void detach_data_packages(Set set)
        {
            string strInput = webRequest.getStringData(set.Url, cc, CurrentTemplate.CharSet, 2, true);
            MatchCollection mc = RegexHelper.MatchMultiLine(strInput, @"(?<=item\.htm\?id=)\d+");
            // Distinct keeps the first of repeated ids, so a product linked twice is read once; a
            // failed fetch gives "" and so an empty package.
            DataPages.Add(mc.Cast<Match>().Select(m => m.Value).Distinct().ToList());
        }

        public override void detach_items(Set set)
        {
            // Clearing first keeps ids from an earlier set on this site out of this one.
            DataPages.Clear();
            detach_data_packages(set);
            foreach (string strProductId in DataPages.SelectMany(p => p))
            {
                if (GatherManager.Instance.EnableRun == false)
                    return;

                GatherManager.Instance.RunPause();

                string strInput = webRequest.getStringData("http://item.taobao.com/item.htm?id=" + strProductId, cc, CurrentTemplate.CharSet, 2, true);
                Name = RegexHelper.MatchOnceSingleLine(strInput, "(?<=<title>).*?(?=</title>)").Trim();
                set.GenerateName("");

                string strImages = RegexHelper.MatchOnceSingleLine(strInput, @"(?<=auctionImages\s*:\s*\[).*?(?=\])");
                foreach (Match m in RegexHelper.MatchMultiLine(strImages, "\"[^\"]+\""))
                {
                    string strPhotoUrl = m.Value.Trim('"');
                    if (strPhotoUrl.StartsWith("//"))
                        strPhotoUrl = "http:" + strPhotoUrl;
                    set.AddPhoto(Item.createPhoto(set, strProductId, set.Photos.Count + 1, strPhotoUrl, Name));
                }
            }
        }
    }
}

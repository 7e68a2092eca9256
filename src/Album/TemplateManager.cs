/*
 * Builds the list of download templates offered to the user, picked by the application version
 * string, and orders them by license state. The "Alibaba", "Taobao" and "QQ" versions each get
 * exactly one template. Any other version gets the full built-in list plus whatever the base
 * Template class reports as usable. The combined list is then filtered for multi-task support when
 * asked, and split so licensed templates come first and every remaining template is renamed with a
 * trial suffix.
 */
using System.Collections.Generic;
using Obremex.CommonLib.App;
using Obremex.Download.Core;
using Obremex.Download.Album.Alibaba;
using Obremex.Download.Album.Baidu;
using Obremex.Download.Album.Netease;
using Obremex.Download.Album.Huaban;
using Obremex.Download.Album.Sina;
using Obremex.Download.Album.QQ;
using Obremex.Download.Album.PCOnline;
using Obremex.Download.Album.Others;

namespace Obremex.Download.Album
{
    public class TemplateManager
    {
        public static List<Template> GetUsableTemplate(bool isCheckLicense, bool OnlyEnableMultiTask = false)
        {
            List<Template> tempList = new List<Template>();
                // The version string is matched exactly, so any value other than the three named
                // cases, including an empty one, falls through to the full list.
                switch (Global.Instance.AppVersion)
                {
                    case "Alibaba":
                        tempList.Add(new Alibaba.AlibabaTemplate());
                        break;

                    case "Taobao":
                        tempList.Add(new TaobaoTemplate());
                        break;
                    case "QQ":
                        tempList.Add(new QQ.QQSpaceExTemplate());
                        break;
                    default:
                        tempList.Add(new QQ.QQSpaceExTemplate());
                        tempList.Add(new QQ.QQGroupTemplate());
                        tempList.Add(new QQ.QQWeiboTemplate());
                        tempList.Add(new Huaban.HuabanTemplate());
                        tempList.Add(new TaobaoTemplate());
                        tempList.Add(new Alibaba.AlibabaTemplate());
                        tempList.Add(new Alibaba.AlibabaEnTemplate());
                        tempList.Add(new Alibaba.AliexpressTemplate());
                        tempList.Add(new JD.JDTemplate());
                        tempList.Add(new DHGate.DHGateTemplate());
                        tempList.Add(new Amazon.AmazonTemplate());
                        tempList.Add(new YiHaoDian.YiHaoDianTemplate());
                        tempList.Add(new Baidu.TiebaTemplate());
                        tempList.Add(new Baidu.TiebaPictureTemplate());
                        tempList.Add(new Sina.WeiboTemplate());
                        tempList.Add(new Sina.BlogPhotoTemplate());
                        tempList.Add(new Netease.LofterTemplate());
                        tempList.Add(new Netease.PhotoTemplate());
                        tempList.Add(new Moko.MokoTemplate());
                        tempList.Add(new RenRen.SpaceAlbumTemplate());
                        tempList.Add(new RenRen.PublicPageTemplate());
                        tempList.Add(new Poco.ActTemplate());
                        tempList.Add(new PCOnline.dpTemplate());
                        tempList.Add(new WoYao.WoYaoTemplate());
                        tempList.Add(new Tianya.TianyaTemplate());
                        tempList.Add(new Searcher.BaiduSearchTemplate());
                        tempList.Add(new Searcher.BingSearchTemplate());
                        tempList.Add(new Searcher.GoogleSearchTemplate());
                        tempList.Add(new Others.TopitTemplate());
                        tempList.Add(new Others.DuiTangTemplate());
                        tempList.Add(new Others.DouBanTemplate());
                        tempList.Add(new DZTemplate());
                        // The same isCheckLicense and OnlyEnableMultiTask arguments are passed on,
                        // and the returned templates then go through the filtering and ordering
                        // below like the built-in ones.
                        tempList.AddRange(Template.GetUsableTemplate(isCheckLicense, OnlyEnableMultiTask));
                        break;
                }

            // tempList1 collects licensed templates and tempList2 trial ones; appending them in
            // that order puts licensed entries first while keeping each group's original order.
            List<Template> tempList1 = new List<Template>();
            List<Template> tempList2 = new List<Template>();
            foreach (var item in tempList)
            {
                if (OnlyEnableMultiTask == true && item.EnabelMultiTask == false)
                    continue;

                // When isCheckLicense is false this branch is never taken, so every template lands
                // in the trial group and receives the suffix.
                if (item.HasLicense() == true && isCheckLicense == true)
                {
                    tempList1.Add(item);
                    continue;
                }
                // This changes Name on the template object itself, so the suffix is part of the
                // name held by the returned instance.
                item.Name += "(试用版)";
                tempList2.Add(item);
            }
            tempList.Clear();
            tempList.AddRange(tempList1);
            tempList.AddRange(tempList2);
            return tempList;
        }
    }

}

/*
 * Describes the Taobao template: its labels, the gbk charset its site decodes pages with, and a
 * factory for a TaobaoSite tied to it.
 */
namespace Obremex.Download
{
    using Obremex.Download.Core;

    public class TaobaoTemplate : Template
    {
        public TaobaoTemplate()
        {
            base.Type = TemplateType.System;
            base.Name = "淘宝";
            base.Number = "Taobao";
            base.Domain = "taobao.com";
            base.CharSet = "gbk";
            base.Remark = "淘宝宝贝图片下载";
            base.UserInputText = "店铺地址：";
            base.UserInputTip = "输入淘宝店铺或宝贝列表地址，如：http://shop.taobao.com/";
            base.ButtonShowName = "开始下载";
            base.HelpUrl = "";
            base.SettingShowName = "";
            base.TemplateClassName = "TaobaoTemplate";
            base.SiteClassName = "TaobaoSite";
        }

        public override Site CreateSiteInstance()
        {
            // The nested initializer sets IOTimeout on the site's existing WebRequester, giving
            // each try 30 seconds; every call makes a fresh site.
            return new TaobaoSite {
                CurrentTemplate = this,
                webRequest = { IOTimeout = 30000 }
            };
        }
    }
}

/*
 * Sets up a built-in template for downloading style.com image galleries. The constructor fills in
 * the base Template's settings, and CreateSiteInstance produces StyleSite objects linked back to
 * this template.
 */
namespace Obremex.Download
{
    using Obremex.Download.Core;
    using System;

    public class StyleTemplate : Template
    {
        public StyleTemplate()
        {
            base.Type = TemplateType.System;
            base.Name = "style.com";
            base.Number = "Style";
            base.Domain = "style.com";
            base.CharSet = "utf-8";
            base.Remark = "style.com图集下载";
            base.UserInputText = "图集地址：";
            base.UserInputTip = "输入style.com图集地址，如：http://www.style.com/slideshows/fashion-shows/resort-2016/paco-rabanne/collection";
            base.ButtonShowName = "开始下载";
            base.HelpUrl = "";
            base.SettingShowName = "";
            base.EnabelMultiTask = true;
            base.TemplateClassName = "StyleTemplate";
            // These names must match this class and StyleSite, the type that CreateSiteInstance
            // builds.
            base.SiteClassName = "StyleSite";
        }

        /// <summary>
        /// Each call builds a new StyleSite bound to this template, with a 30-second network timeout.
        /// </summary>
        public override Site CreateSiteInstance()
        {
            // The nested initializer changes the existing webRequest object instead of replacing
            // it, so StyleSite must create webRequest itself.
            return new StyleSite { 
                CurrentTemplate = this,
                webRequest = { IOTimeout = 30000 }
            };
        }
    }
}

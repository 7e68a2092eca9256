using System.Collections.Generic;

namespace Obremex.Download.Core
{
    public abstract class Template
    {
        public TemplateType Type;
        public string Name, Number, Domain, CharSet, Remark, UserInputText, UserInputTip, ButtonShowName, HelpUrl, SettingShowName;
        public bool EnabelMultiTask;
        // Names of the template's own class and of its site's class.
        public string TemplateClassName, SiteClassName;

        public abstract Site CreateSiteInstance();

        public bool HasLicense()
        {
            return Global.Instance.IsReg(Number);
        }

        /// <summary>
        /// The program's templates: licensed ones first, then the rest with "(试用版)" appended to
        /// their Name (all of them when isCheckLicense is false). With OnlyEnableMultiTask set, templates
        /// without EnabelMultiTask are left out.
        /// </summary>
        public static List<Template> GetUsableTemplate(bool isCheckLicense, bool OnlyEnableMultiTask = false)
        {
            List<Template> tempList = new List<Template>();
            List<Template> trialList = new List<Template>();
            foreach (Template item in new Template[] { new StyleTemplate(), new TaobaoTemplate(), new ZmnxzTemplate() })
            {
                if (OnlyEnableMultiTask == true && item.EnabelMultiTask == false)
                    continue;

                if (item.HasLicense() == true && isCheckLicense == true)
                {
                    tempList.Add(item);
                    continue;
                }
                item.Name += "(试用版)";
                trialList.Add(item);
            }
            tempList.AddRange(trialList);
            return tempList;
        }
    }
}

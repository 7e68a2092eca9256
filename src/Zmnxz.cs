/*
 * Defines a template that sets its display name, number, remark and class names and creates
 * ZmnxzSite instances linked back to itself, plus a site whose data-package step supplies one
 * fixed one-entry package.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.Download;
using Obremex.Download.Core;
using Obremex.Download.Engine;
using Obremex.Framework;
using Obremex.Download.UI;


namespace Obremex.Download
{
#region 模板
    public class ZmnxzTemplate : TaobaoTemplate
    {
        public ZmnxzTemplate() : base()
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
            site.CurrentTemplate = this;//设置当前的模板
            return site;
        }
    }

#endregion


#region 站点 
    public class ZmnxzSite : TaobaoSite
    {
        public override void detach_data_packages(Set set)
        {
            List<string> dataPackage = new List<string>();
            dataPackage.Add("12345");
            // Each call appends a new list, so repeated calls leave several identical packages in
            // DataPages.
            this.DataPages.Add(dataPackage);
        }
    }

#endregion


}

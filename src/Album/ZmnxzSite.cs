/*
 * Site type for the demo template; its package-detaching override builds a local product list with
 * one entry.
 */
using Obremex.Download.Core;
using Obremex.Download.Engine;
using System.Collections.Generic;

namespace Obremex.Download.Album
{
    public class ZmnxzSite : TaobaoSite
    {
        public override void detach_data_packages(Set set)
        {
            List<string> products = new List<string>();
            products.Add("12345");
        }
    }
}

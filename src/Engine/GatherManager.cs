using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Obremex.CommonLib.Util;
using Obremex.Download.Core;

namespace Obremex.Download.Engine
{
    public class GatherManager
    {
        static GatherManager _Instance;
        public static GatherManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GatherManager();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Set when a gather starts; false stops it.
        /// </summary>
        public bool EnableRun = true;

        /// <summary>
        /// The pause between two requests: "GatherSleep" milliseconds from Config.ini, none when unset.
        /// </summary>
        public void RunPause()
        {
            string strSleep = CommonLib.App.Global.config.getValue("GatherSleep");
            if (!string.IsNullOrEmpty(strSleep))
                Thread.Sleep(int.Parse(strSleep));
        }

        /// <summary>
        /// Gathers url with site and saves its photos to folder/set name/file name, adding each saved
        /// file to saved. False when the site refuses the address.
        /// </summary>
        public bool Gather(Site site, string url, string folder, List<string> saved)
        {
            EnableRun = true;
            site.StartUrl = url;
            if (!site.init(url))
                return false;

            site.detach_tasks();
            foreach (Set set in site.SelectedSets)
            {
                set.Parent = site;
                site.detach_items(set);
                string dir = Path.Combine(folder, set.Name);
                Directory.CreateDirectory(dir);
                foreach (Item photo in set.Photos)
                {
                    if (EnableRun == false)
                        return true;
                    RunPause();
                    string file = Path.Combine(dir, CommonLib.Net.Uri.getFullFilename(photo.Url));
                    try
                    {
                        using (WebClient client = new WebClient())
                            client.DownloadFile(photo.Url, file);
                        saved.Add(file);
                    }
                    catch (WebException ex)
                    {
                        Log.OutputInfo(photo.Url);
                        Log.OutputException(ex);
                    }
                }
            }
            return true;
        }
    }
}

using System.Collections.Generic;
using System.Net;
using Obremex.CommonLib.Net;

namespace Obremex.Download.Core
{
    /// <summary>
    /// What a template gathers from: init checks the address, detach_tasks picks the sets and
    /// detach_items finds each set's photos.
    /// </summary>
    public abstract class Site
    {
        public Template CurrentTemplate;
        public string StartUrl;
        // The album's name.
        public string Name = "";
        public List<Set> SelectedSets = new List<Set>();
        public CookieContainer cc = new CookieContainer();
        public WebRequester webRequest = new WebRequester();

        public abstract bool init(string url);

        public abstract bool detach_tasks();

        public abstract void detach_items(Set set);
    }
}

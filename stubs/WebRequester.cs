// Stand-in for the maker's common library: the web client that Site.webRequest holds. It honours
// the system's default proxy.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Obremex.CommonLib.Net
{
    public class WebRequester
    {
        /// <summary>
        /// Timeout of each try, in milliseconds; 0 keeps HttpWebRequest's own.
        /// </summary>
        public int IOTimeout;

        /// <summary>
        /// GETs url with the cookies in cc and decodes the body in charset. It tries up to retryCount
        /// times and answers "" when every try fails.
        /// </summary>
        public string getStringData(string url, CookieContainer cc, string charset, int retryCount, bool allowAutoRedirect)
        {
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);
                    request.CookieContainer = cc;
                    request.AllowAutoRedirect = allowAutoRedirect;
                    if (IOTimeout > 0)
                        request.Timeout = request.ReadWriteTimeout = IOTimeout;
                    using (WebResponse response = request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(charset)))
                        return reader.ReadToEnd();
                }
                catch (Exception)
                {
                }
            }
            return "";
        }
    }
}

// Stand-in for the maker's common library (Obremex.CommonLib.Net.Uri).
namespace Obremex.CommonLib.Net
{
    public static class Uri
    {
        /// <summary>
        /// The file name at the end of the URL's path: "http://h/a/b.jpg?x=1" gives "b.jpg".
        /// </summary>
        public static string getFullFilename(string url)
        {
            string path = url.Split('?', '#')[0];
            return path.Substring(path.LastIndexOf('/') + 1);
        }
    }
}

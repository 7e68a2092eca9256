using System.Collections.Generic;
using System.IO;

namespace Obremex.Download.Core
{
    public class Set
    {
        public string Url;
        // The folder the set's photos are saved in.
        public string Name = "";
        public Site Parent;
        public List<Item> Photos = new List<Item>();

        public void AddPhoto(Item item)
        {
            Photos.Add(item);
        }

        /// <summary>
        /// Names the set from its site's name and the format, e.g. "title_format", or "title" when the
        /// format is empty.
        /// </summary>
        public void GenerateName(string format)
        {
            string name = string.IsNullOrEmpty(format) ? Parent.Name : Parent.Name + "_" + format;
            Name = string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
        }
    }
}

// Stand-in for the maker's common library: the key/value store behind Global.config and
// Global.license, read from "key=value" lines of a file in the program's folder on every call.
using System;
using System.IO;

namespace Obremex.CommonLib.App
{
    public class IniFile
    {
        readonly string fileName;

        public IniFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The value of key, or "" when the key or the file is missing.
        /// </summary>
        public string getValue(string key)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path))
                return "";
            foreach (string line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0 && line.Substring(0, i).Trim() == key)
                    return line.Substring(i + 1).Trim();
            }
            return "";
        }
    }
}

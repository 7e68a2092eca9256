// Stand-in for the maker's common library (Obremex.CommonLib.Util.Log): a timestamped line on
// standard output.
using System;

namespace Obremex.CommonLib.Util
{
    public static class Log
    {
        public static void OutputInfo(string message)
        {
            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message);
        }

        public static void OutputException(Exception ex)
        {
            OutputInfo(ex.ToString());
        }
    }
}

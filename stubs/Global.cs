// Stand-in for the maker's common library (Obremex.CommonLib.App.Global): the program's shared
// settings and licence state. Nobody signs in, and the program always runs as a trial.
using System;

namespace Obremex.CommonLib.App
{
    public static class Global
    {
        public static readonly IniFile config = new IniFile("Config.ini");
        public static readonly IniFile license = new IniFile("License.ini");

        /// <summary>
        /// True: the program runs as a trial. Nothing in the program sets it; only a test's own call may.
        /// </summary>
        public static bool IsTrial = true;
        public static int TrialBaseNumber;
        public static string ProductCode = "Obremex.Download";
        public static string MachineCode = Environment.MachineName;
        public static string Token = "";
    }
}

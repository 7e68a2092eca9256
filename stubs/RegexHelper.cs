// Stand-in for the maker's common library (Obremex.CommonLib.Util.RegexHelper).
using System.Text.RegularExpressions;

namespace Obremex.CommonLib.Util
{
    public static class RegexHelper
    {
        public static string MatchOnceSingleLine(string input, string pattern)
        {
            return MatchOnce(input, pattern, RegexOptions.Singleline);
        }

        public static string MatchOnceMultiLine(string input, string pattern)
        {
            return MatchOnce(input, pattern, RegexOptions.Multiline);
        }

        public static MatchCollection MatchMultiLine(string input, string pattern)
        {
            return Regex.Matches(input ?? "", pattern, RegexOptions.Multiline);
        }

        /// <summary>
        /// The value of the first match, "" when there is none or the input is empty.
        /// </summary>
        static string MatchOnce(string input, string pattern, RegexOptions options)
        {
            return string.IsNullOrEmpty(input) ? "" : Regex.Match(input, pattern, options).Value;
        }
    }
}

/*
 * String helpers for cleaning extracted text. RemoveMatches deletes every match of one compiled
 * pattern. UnwrapWrapper trims the text and, if either of two patterns matches, strips six
 * characters from each end. FileExists passes a path straight to File.Exists.
 */
using DwrUtility;
using System.IO;
using System.Text.RegularExpressions;

namespace Tool.Common
{
    /// <summary>
    /// 扩展或常用
    /// </summary>
  internal   static class StringExtensions
    {
        /// <summary>
        /// All three patterns are compiled once and shared by every call.
        /// </summary>
        static readonly Regex MatchRegex = new Regex(TextDecoder2.QoText);

        static readonly Regex WrapperRegex = new Regex(TextDecoder2.CsText, ComparerOptions.IgnoreCaseSinglelineOptions);

        static readonly Regex WrapperRegex2 = new Regex(TextDecoder2.YkText, ComparerOptions.IgnoreCaseSinglelineOptions);

        internal static string RemoveMatches(this string a)
        {
            // Null or blank input is returned as is, not normalized to an empty string.
            if (a.IsWhiteSpace())
            {
                return a;
            }
            return MatchRegex.Replace(a, "");
        }

        /// <summary>
        /// 防止脚本解析
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string UnwrapWrapper(this string a)
        {
            if (a.IsWhiteSpace())
            {
                return a;
            }
            // Trimming first makes the fixed six-character cuts below count from the first and
            // last non-space characters.
            a = a.Trim();
            if (WrapperRegex.Match(a).Success)
            {
                // The input is cut by position, not by match position. Example: a trimmed
                // 15-character string keeps its middle 3 characters, starting at index 6.
                return a.Substring(6, a.Length - 12);
            }
            // Checked only when the first pattern fails, and it applies the same cut.
            if (WrapperRegex2.Match(a).Success)
            {
                return a.Substring(6, a.Length - 12);
            }
            return a;
        }


        internal static bool FileExists(this string a)
        {
            return File.Exists(a);
        }

    }
}

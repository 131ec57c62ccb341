using DwrUtility;
using System.Text.RegularExpressions;

namespace Tool.Common
{
    internal   class UrlMatcher
    {
        /// <summary>
        /// 获取css中的URL地址
        /// </summary>
        /// <param name="text"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        internal static bool TryGetAfterMatch(string text, out string result)
        {
            result = null;
            // Everything after the first regex match is returned; the regex is rebuilt on every
            // call.
            var regex = new Regex(TextCache.Text05, ComparerOptions.IgnoreCaseSinglelineOptions);
            var match = regex.Match(text);

            if (match.Success)
            {
                var v = match.Value;
                // Splitting on the matched text removes every occurrence of it, so parts[1] is the
                // text between the first and second occurrence, not necessarily the full
                // remainder.
                var parts = text.Split(new[] { v }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1)
                {
                    var key = parts[1];
                    if (!key.IsWhiteSpace())
                    {                        
                            result = key;                      
                       
                    }
                }
            }

            // Returns false for no match, nothing after the match, or a whitespace-only remainder;
            // result stays null then.
            return !result.IsWhiteSpace();
        }


        /// <summary>
        /// 生成URL的根目录
        /// </summary>
        /// <param name="text"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        internal static bool TryGetHostRoot(string text, out string result)
        {
            result = null;
            var regex = new Regex(TextCache.Text06, ComparerOptions.IgnoreCaseSinglelineOptions);
            var match = regex.Match(text);
            if (match.Success)
            {
                var v = match.Value;
                var parts = text.Split(new[] { v }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1)
                {
                    var key = parts[1];
                    if (!key.IsWhiteSpace())
                    {
                        // Throws UriFormatException if the remainder is not an absolute URI;
                        // nothing here catches it.
                        var host = new System.Uri(key).Host;
                        result = "//" + host + "/";
                    }
                }
            }
            return !result.IsWhiteSpace();
        }
    }
}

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
                // Splitting once at the matched text keeps an empty leading part, so parts[1] is
                // the full remainder even when the text starts with the match or repeats it.
                var parts = text.Split(new[] { v }, 2, System.StringSplitOptions.None);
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
                var parts = text.Split(new[] { v }, 2, System.StringSplitOptions.None);
                if (parts.Length > 1)
                {
                    var key = parts[1];
                    // A remainder that is not an absolute URI gives no host root.
                    if (!key.IsWhiteSpace() && System.Uri.TryCreate(key, System.UriKind.Absolute, out var uri))
                    {
                        var host = uri.Host;
                        result = "//" + host + "/";
                    }
                }
            }
            return !result.IsWhiteSpace();
        }
    }
}

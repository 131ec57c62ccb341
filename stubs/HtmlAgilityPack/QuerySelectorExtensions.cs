// Stand-in for the HtmlAgilityPack.CssSelectors add-on (QuerySelector / QuerySelectorAll on HtmlDocument),
// which no served package provides. A simple CSS selector is turned into HtmlAgilityPack's own XPath.
// Handles: tag, *, #id, .class, [attr], [attr=value] (also ^= $= *=), descendant " " and child ">"
// combinators, and comma lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace HtmlAgilityPack
{
    public static class QuerySelectorExtensions
    {
        private static readonly Regex Part = new Regex(
            @"\G(?:\s*(?<comb>[>,])\s*|(?<comb>\s)\s*|(?<tag>\*|[-\w]+)|#(?<id>[-\w]+)|\.(?<cls>[-\w]+)|\[\s*(?<attr>[-\w:]+)\s*(?:(?<op>[\^$*]?=)\s*(?:""(?<val>[^""]*)""|'(?<val>[^']*)'|(?<val>[^\]\s]*))\s*)?\])",
            RegexOptions.Compiled);

        public static HtmlNode QuerySelector(this HtmlDocument doc, string cssSelector)
        {
            return doc.DocumentNode.SelectSingleNode(ToXPath(cssSelector));
        }

        public static IList<HtmlNode> QuerySelectorAll(this HtmlDocument doc, string cssSelector)
        {
            return doc.DocumentNode.SelectNodes(ToXPath(cssSelector))?.ToList() ?? new List<HtmlNode>();
        }

        /// <summary>将 css 选择器转为 XPath; 不支持的写法抛出 ArgumentException</summary>
        private static string ToXPath(string cssSelector)
        {
            var text = (cssSelector ?? string.Empty).Trim();
            var xpath = new StringBuilder("//");
            var newStep = true;
            int at = 0;
            for (Match m = Part.Match(text); m.Success && m.Length > 0; at += m.Length, m = Part.Match(text, at))
            {
                var tag = m.Groups["tag"];
                if (m.Groups["comb"].Success)
                {
                    if (newStep)
                    {
                        break;
                    }
                    var comb = m.Groups["comb"].Value;
                    xpath.Append(comb == "," ? "|//" : comb == ">" ? "/" : "//");
                    newStep = true;
                }
                else
                {
                    if (newStep)
                    {
                        xpath.Append(tag.Success ? tag.Value.ToLowerInvariant() : "*");
                        newStep = false;
                        if (tag.Success)
                        {
                            continue;
                        }
                    }
                    else if (tag.Success)
                    {
                        break;
                    }
                    xpath.Append('[').Append(Condition(m)).Append(']');
                }
            }
            if (newStep || at != text.Length)
            {
                throw new ArgumentException("Unsupported selector: " + cssSelector);
            }
            return xpath.ToString();
        }

        private static string Condition(Match m)
        {
            if (m.Groups["id"].Success)
            {
                return "@id=" + Literal(m.Groups["id"].Value);
            }
            if (m.Groups["cls"].Success)
            {
                return "contains(concat(' ',normalize-space(@class),' '),' " + m.Groups["cls"].Value + " ')";
            }
            var attr = "@" + m.Groups["attr"].Value.ToLowerInvariant();
            var val = Literal(m.Groups["val"].Value);
            switch (m.Groups["op"].Value)
            {
                case "=": return attr + "=" + val;
                case "^=": return "starts-with(" + attr + "," + val + ")";
                case "*=": return "contains(" + attr + "," + val + ")";
                case "$=": return "substring(" + attr + ",string-length(" + attr + ")-string-length(" + val + ")+1)=" + val;
                default: return attr;
            }
        }

        private static string Literal(string s)
        {
            return s.Contains("'") ? "\"" + s + "\"" : "'" + s + "'";
        }
    }
}

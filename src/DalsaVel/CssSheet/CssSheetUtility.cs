/*
 * Regex helpers that read a stylesheet's charset from several places: a <link> tag's charset
 * attribute, a leading byte order mark, a leading @charset rule, and the response Content-Type
 * header through HtmlSheetUtility. GetResponseEncodingForCss gathers the last three in one pass
 * over a RestSharp response. DeleteCssSheetCharset strips @charset rules from stylesheet text.
 * Each lookup returns null when it finds nothing.
 */
using System;
using System.Text.RegularExpressions;
using DalsaVel.HtmlSheet;
using RestSharp;

namespace DalsaVel.CssSheet
{
    internal class CssSheetUtility
    {
        /// <summary>
        /// Matches the first &lt;link ...&gt; tag whose attributes contain "charset" anywhere.
        /// </summary>
        private static readonly Regex RegexLink = new Regex("<link[^>]+charset[^>]+>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Collapses spaces around '=' so that charset = "gbk" becomes charset="gbk" before the
        /// value patterns run.
        /// </summary>
        private static readonly Regex RegexLinkEq = new Regex("[ ]*=[ ]*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegexLinkText1 = new Regex("(?<=charset=\")[^\"]+(?=\")|(?<=charset=')[^']+(?=')", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Unquoted value: stops at a space, '/' or '&gt;'.
        /// </summary>
        private static readonly Regex RegexLinkText2 = new Regex("(?<=charset=)[^/> ]+", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegexCharset = new Regex("^@charset[^;]+;", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegexCharsetValue = new Regex("(?<=\").*(?=\")|(?<=').*(?=')");
        private static readonly Regex RegexDelCharset = new Regex("@charset[^;]+;", RegexOptions.IgnoreCase | RegexOptions.Singleline);




        /// <summary>
        /// 通过Link标签获取字符集编码
        /// </summary>
        /// <param name="linkTag"></param>
        /// <returns></returns>
        internal static string GetEncodingByLinkCharset(string linkTag)
        {
            // Example: <link href="a.css" charset = 'gbk'> is normalized to charset='gbk', and the
            // quoted pattern yields "gbk". A quoted value is tried before an unquoted one such as
            // charset=gbk.
            var match = RegexLink.Match(linkTag);
            if (!match.Success)
            {
                return null;
            }

            var normalizedTag = RegexLinkEq.Replace(match.Value, "=");

            var m1 = RegexLinkText1.Match(normalizedTag);
            if (!string.IsNullOrWhiteSpace(m1.Value))
            {
                return m1.Value;
            }

            var m2 = RegexLinkText2.Match(normalizedTag);
            if (!string.IsNullOrWhiteSpace(m2.Value))
            {
                return m2.Value;
            }
            return null;
        }



        /// <summary>
        /// 从字节数组中获取编码
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        internal static string GetEncodingByByte(byte[] bt)
        {
            if (bt == null || bt.Length == 0)
            {
                return null;
            }

            // Only the leading bytes are inspected. The four-byte patterns are tested before the
            // two-byte ones because FF FE is also the start of FF FE 00 00.
            var utf8Bom = new byte[] { 0xEF, 0xBB, 0xBF };
            if (bt.Length >= 3 && bt[0] == utf8Bom[0] && bt[1] == utf8Bom[1] && bt[2] == utf8Bom[2])
            {
                return "utf-8";
            }

            var utf32BozBom = new byte[] { 0x00, 0x00, 0xFE, 0xFF };
            if (bt.Length >= 4 && bt[0] == utf32BozBom[0] && bt[1] == utf32BozBom[1] && bt[2] == utf32BozBom[2] && bt[3] == utf32BozBom[3])
            {
                return "utf-32BE";
            }

            var utf32LozBom = new byte[] { 0xFF, 0xFE, 0x00, 0x00 };
            if (bt.Length >= 4 && bt[0] == utf32LozBom[0] && bt[1] == utf32LozBom[1] && bt[2] == utf32LozBom[2] && bt[3] == utf32LozBom[3])
            {
                return "utf-32";
            }

            var utf32BBom = new byte[] { 0x00, 0x00, 0xFF, 0xFE };
            if (bt.Length >= 4 && bt[0] == utf32BBom[0] && bt[1] == utf32BBom[1] && bt[2] == utf32BBom[2] && bt[3] == utf32BBom[3])
            {
                return "utf-32";
            }

            var utf32LBom = new byte[] { 0xFE, 0xFF, 0x00, 0x00 };
            if (bt.Length >= 4 && bt[0] == utf32LBom[0] && bt[1] == utf32LBom[1] && bt[2] == utf32LBom[2] && bt[3] == utf32LBom[3])
            {
                return "utf-32";
            }

            var utf16BBom = new byte[] { 0xFE, 0xFF };
            if (bt.Length >= 2 && bt[0] == utf16BBom[0] && bt[1] == utf16BBom[1])
            {
                return "utf-16BE";
            }

            var utf16LBom = new byte[] { 0xFF, 0xFE };
            if (bt.Length >= 2 && bt[0] == utf16LBom[0] && bt[1] == utf16LBom[1])
            {
                return "utf-16";
            }

            return null;
        }


        /// <summary>
        /// 从一组CSS内容中获取编码
        /// </summary>
        /// <param name="content">CSS内容</param>
        /// <returns></returns>
        internal static string GetEncodingByCssContentCharset(string content)
        {
            // Example: content starting with @charset "utf-8"; matches the whole rule, and the
            // quote lookarounds then yield utf-8.
            var match = RegexCharset.Match(content);
            if (!match.Success)
            {
                return null;
            }

            var mv = RegexCharsetValue.Match(match.Value);
            if (!mv.Success )
            {
                return null;
            }

            // An empty quoted value such as @charset ""; gives null rather than an empty string.
            if (!string.IsNullOrWhiteSpace(mv.Value))
            {
                return mv.Value;
            }
            return null;
        }


        /// <summary>
        /// 并从响应中获取编码
        /// </summary>
        /// <param name="response">响应</param>
        /// <param name="headerEncoding"></param>
        /// <param name="bomEncoding"></param>
        /// <param name="charsetEncoding"></param>
        internal static void GetResponseEncodingForCss(IRestResponse response,out string headerEncoding,out string bomEncoding,out string charsetEncoding)
        {
            // The three lookups are independent; the caller decides their precedence.
            headerEncoding = HtmlSheetUtility.GetEncodingByResponseContentType(response.ContentType);
            bomEncoding=GetEncodingByByte(response.RawBytes);
            charsetEncoding = GetEncodingByCssContentCharset(response.Content);
        }


        /// <summary>
        /// 删除Css样式中的字符集
        /// </summary>
        /// <param name="cssSheet">Css文档</param>
        /// <returns>string</returns>
        internal static string DeleteCssSheetCharset(string cssSheet)
        {
            // Unlike RegexCharset this pattern has no '^' anchor, so it finds @charset rules
            // anywhere in the sheet.
            var matches = RegexDelCharset.Matches(cssSheet);
            if (matches.Count == 0)
            {
                return cssSheet;
            }

            foreach (Match item in matches)
            {
                // [^;]+ can run past a missing semicolon into a rule block. A match containing '{'
                // is left alone so selectors and declarations are not deleted. String.Replace
                // removes every occurrence of the matched text.
                if (item.Value.IndexOf('{') == -1)
                {
                    cssSheet = cssSheet.Replace(item.Value, "");
                }
            }

            return cssSheet;
        }
    }
}

/*
 * Helpers that find and rewrite the character-set declaration of an HTML document. GetCharsetMetas
 * collects every <meta> tag that mentions "charset" and classifies it as HTML4 (has a content
 * attribute) or HTML5. Reading works through GetEncodingByHtml on the first such tag, which falls
 * back to per-style parsers. The HTML4 parser reuses the Content-Type header parser on the tag's
 * content value. Writing goes through ReplaceHtmlCharsetEncoding, which either rewrites the found
 * tags in place or inserts a new one after <head>.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DalsaVel.HtmlSheet
{
    internal class HtmlSheetUtility
    {
        /// <summary>
        /// Removes spaces around '=' so the lookbehind patterns below can rely on an exact
        /// "content=" or "charset=".
        /// </summary>
        private static readonly Regex RegMetaEq = new Regex("[ ]*=[ ]*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegMetaQu4 = new Regex("(?<=content=\")[^\"]+(?=\")|(?<=content=')[^']+(?=')", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegMetaQu5 = new Regex("(?<=charset=\")[^\"]+(?=\")|(?<=charset=')[^']+(?=')", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Unquoted charset value, ending at a quote, space, '&gt;' or '/'.
        /// </summary>
        private static readonly Regex RegMetaQuNot = new Regex("(?<=charset=)[^\"' >/]+", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegMeta = new Regex("<meta[^>]+>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex RegMetaCharset = new Regex("charset", RegexOptions.IgnoreCase | RegexOptions.Singleline);


        /// <summary>
        /// 是否编码
        /// </summary>
        /// <param name="encoding"></param>
        /// <returns></returns>
        internal static bool IsEncoding(string encoding)
        {
            // Null or whitespace is rejected before calling Encoding.GetEncoding, which throws for
            // names it does not know; any such exception is turned into false.
            if (string.IsNullOrWhiteSpace(encoding))
            {
                return false;
            }

            try
            {
                Encoding.GetEncoding(encoding);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Html替换元素字符集编码
        /// </summary>
        /// <param name="html">Html文档</param>
        /// <param name="contentEncoding">编码格式</param>
        /// <returns></returns>
        internal static string ReplaceHtmlCharsetEncoding(string html, string contentEncoding)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return html;
            }

            // With no charset tag present, one is added after <head>. The loop below then has
            // nothing to do.
            var charsetMetas = GetCharsetMetas(html);
            if (charsetMetas.Count == 0)
            {
                html = AddHtmlEncoding(html, contentEncoding);
            }

            foreach (var item in charsetMetas)
            {
                if (item.CodeType == CodeTypeEnum.Html4)
                {
                    // String.Replace rewrites every identical copy of the tag text, so duplicates
                    // are replaced together.
                    html = html.Replace(item.Meta, $"<meta http-equiv=\"Content-Type\" content=\"text/html;charset={contentEncoding}\">");
                }
                else if (item.CodeType == CodeTypeEnum.Html5)
                {
                    html = html.Replace(item.Meta, $"<meta charset=\"{contentEncoding}\">");
                }
            }

            return html;
        }


        /// <summary>
        /// 添加Html编码元素
        /// </summary>
        /// <param name="html">Html文档</param>
        /// <param name="contentEncoding">编码格式</param>
        /// <returns></returns>
        internal static string AddHtmlEncoding(string html, string contentEncoding)
        {
            // Ordinal, case-sensitive match on the exact text "<head>"; a tag written <HEAD> or
            // with attributes is not found, and the html is returned unchanged. Every occurrence
            // gets a meta line.
            return html.Replace("<head>", $"<head>\r\n    <meta charset=\"{contentEncoding}\">");
        }


        /// <summary>
        /// 通过响应内容类型获取编码
        /// </summary>
        /// <param name="contentType">响应类型字符串</param>
        /// <returns></returns>
        internal static string GetEncodingByResponseContentType(string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType))
            {
                return null;
            }

            // Example: "text/html; charset=GBK" splits into "text/html" and " charset=GBK". The
            // second part splits into " charset" and "GBK", which gives "GBK".
            var segments = contentType.Split(new []{ ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            string encoding = null;
            foreach (var item in segments)
            {
                var nameValue=item.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // Parts with no '=' or with more than one are skipped. The first charset parameter
                // wins because of the break.
                if (nameValue.Count == 2 && nameValue[0].Trim().Equals("charset", StringComparison.OrdinalIgnoreCase))
                {
                    encoding = nameValue[1].Trim();
                    break;
                }
            }

            // A name that Encoding.GetEncoding rejects is reported as null, the same as no charset
            // at all.
            if(!IsEncoding(encoding))
                return null;

            return encoding;
        }


        /// <summary>
        /// 通过Html文档获取编码
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        internal static string GetEncodingByHtml(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return null;
            }

            var metas = GetCharsetMetas(html);
            if (metas.Count == 0)
            {
                return null;
            }

            // Only the first charset tag in document order is used.
            var meta = metas.First();

            var metastr = meta.Meta;

            // These substring checks look at the whole tag text, not just the charset value, and
            // return without IsEncoding validation. "gb2312" is tested before "gbk".
            if (metastr.IndexOf("utf-8", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return "utf-8";
            }
            if (metastr.IndexOf("gb2312", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return "gb2312";
            }
            if (metastr.IndexOf("gbk", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return "gbk";
            }

            switch (meta.CodeType)
            {
                case CodeTypeEnum.Html4:
                    return GetMetaEncodingByHtml4(metastr);
                case CodeTypeEnum.Html5:
                    return GetMetaEncodingByHtml5(metastr);
                default:
                    return null;
            }
        }


        /// <summary>
        /// 通过Html4元素获取编码
        /// </summary>
        /// <param name="meta">Html元素</param>
        /// <returns></returns>
        internal static string GetMetaEncodingByHtml4(string meta)
        {
            // Example: content = "text/html; charset=big5" becomes content="text/html;
            // charset=big5". The content value is then parsed like a header, which gives "big5".
            meta = RegMetaEq.Replace(meta, "=");
            var mt = RegMetaQu4.Match(meta);
            if (mt.Success)
            {
                return GetEncodingByResponseContentType(mt.Value);
            }
            return null;
        }


        /// <summary>
        /// 通过Html5元素获取编码
        /// </summary>
        /// <param name="meta">Html元素</param>
        /// <returns></returns>
        internal static string GetMetaEncodingByHtml5(string meta)
        {
            meta = RegMetaEq.Replace(meta, "=");
            // Quoted values are tried first. A quoted value that fails IsEncoding returns null at
            // once, without trying the unquoted pattern.
            var mt = RegMetaQu5.Match(meta);
            if (mt.Success)
            {
                var value = mt.Value.Trim();
                if (!IsEncoding(value))
                    return null;
                return value;
            }

            mt = RegMetaQuNot.Match(meta);
            if (mt.Success)
            {
                var value = mt.Value.Trim();
                if (!IsEncoding(value))
                    return null;
                return value;
            }

            return null;
        }


        /// <summary>
        /// 获取指定Html文档中的字符集元素
        /// </summary>
        /// <param name="html">Html文档</param>
        /// <returns></returns>
        internal static List<EncodingModel> GetCharsetMetas(string html)
        {
            List<EncodingModel> list = new List<EncodingModel>();

            // Never returns null: an empty list means no <meta> tag mentions charset.
            var matches = RegMeta.Matches(html);
            if (matches.Count == 0)
            {
                return list;
            }
            // A tag counts if "charset" appears anywhere in it, case-insensitively. It is classed
            // Html4 when "content" also appears anywhere in it, otherwise Html5.
            list.AddRange(matches.Cast<Match>()
                .Select(item => new {item, hasCharset = RegMetaCharset.IsMatch(item.Value)})
                .Where(m => m.hasCharset)
                .Select(m => new EncodingModel()
                {
                    Meta = m.item.Value,
                    CodeType = m.item.Value.IndexOf("content", StringComparison.OrdinalIgnoreCase) > -1 ? CodeTypeEnum.Html4 : CodeTypeEnum.Html5
                })
                .ToList());

            return list;
        }
    }
}

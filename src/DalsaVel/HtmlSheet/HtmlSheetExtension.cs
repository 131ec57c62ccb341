using System;
using System.Text;
using DalsaVel.CssSheet;
using RestSharp;

namespace DalsaVel.HtmlSheet
{
    /// <summary>
    /// Extension entry points for page encoding detection and charset rewriting.
    /// </summary>
    public static class HtmlSheetExtension
    {
        /// <summary>
        /// 通过Html文档获取编码
        /// </summary>
        public static string GetEncodingByHtml(this string html)
        {
            return HtmlSheetUtility.GetEncodingByHtml(html);
        }


        /// <summary>
        /// Html替换元素字符集编码
        /// </summary>
        public static string ReplaceHtmlCharsetEncoding(this string html, string contentEncoding)
        {
            return HtmlSheetUtility.ReplaceHtmlCharsetEncoding(html, contentEncoding);
        }


        /// <summary>
        /// 从响应中获取编码: header, then BOM, then the page's charset meta (or a stylesheet's @charset)
        /// </summary>
        public static HtmlSheetEncodingModel GetResponseEncoding(this IRestResponse response)
        {
            var headerEncoding = HtmlSheetUtility.GetEncodingByResponseContentType(response.ContentType);
            var bomEncoding = CssSheetUtility.GetEncodingByByte(response.RawBytes);
            var charsetEncoding = HtmlSheetUtility.GetEncodingByHtml(response.Content) ?? CssSheetUtility.GetEncodingByCssContentCharset(response.Content ?? "");

            return new HtmlSheetEncodingModel()
            {
                HeaderEncoding = headerEncoding,
                ContentEncoding = charsetEncoding,
                ByteEncoding = !string.IsNullOrWhiteSpace(headerEncoding) ? headerEncoding
                    : !string.IsNullOrWhiteSpace(bomEncoding) ? bomEncoding : charsetEncoding
            };
        }


        /// <summary>
        /// 获取网页编码，未声明时按字节猜测（合法的UTF-8为utf-8，否则为gbk）
        /// </summary>
        public static string GetResponseEncodingThenGuess(this IRestResponse response)
        {
            var encoding = response.GetResponseEncoding().ByteEncoding;
            if (!string.IsNullOrWhiteSpace(encoding))
            {
                return encoding;
            }

            try
            {
                new UTF8Encoding(false, true).GetString(response.RawBytes ?? new byte[0]);
                return "utf-8";
            }
            catch (DecoderFallbackException)
            {
                return "gbk";
            }
        }
    }
}

namespace DalsaVel
{
    /// <summary>
    /// File type and extension of a response, from its Content-Type.
    /// </summary>
    public static class ResponseFileTypeExtension
    {
        public static FileTypeEnum GetFileType(this IRestResponse response)
        {
            var type = (response.ContentType ?? "").ToLowerInvariant();
            if (type.Contains("html")) return FileTypeEnum.Html;
            if (type.Contains("javascript") || type.Contains("ecmascript")) return FileTypeEnum.Js;
            if (type.Contains("text/css")) return FileTypeEnum.Css;
            if (type.Contains("icon")) return FileTypeEnum.Icon;
            if (type.StartsWith("image/")) return FileTypeEnum.Image;
            if (type.StartsWith("font/") || type.Contains("font-") || type.Contains("woff")) return FileTypeEnum.Font;
            if (type.Contains("json")) return FileTypeEnum.Json;
            return FileTypeEnum.Other;
        }


        /// <summary>
        /// 扩展名（带点），取自Content-Type，未知时为null
        /// </summary>
        public static string GetExtensionName(this IRestResponse response)
        {
            var type = (response.ContentType ?? "").Split(';')[0].Trim().ToLowerInvariant();
            switch (type)
            {
                case "text/html": return ".html";
                case "text/css": return ".css";
                case "text/javascript":
                case "application/javascript":
                case "application/x-javascript": return ".js";
                case "application/json": return ".json";
                case "image/jpeg": return ".jpg";
                case "image/svg+xml": return ".svg";
                case "image/x-icon":
                case "image/vnd.microsoft.icon": return ".ico";
            }
            var slash = type.IndexOf('/');
            if (slash < 0) return null;
            var sub = type.Substring(slash + 1);
            return (type.StartsWith("image/") || type.StartsWith("font/")) && sub.Length > 0 ? "." + sub : null;
        }
    }
}

/*
 * Extension methods over strings and RestSharp responses that pass through to CssSheetUtility for
 * stylesheet charset work. GetResponseEncodingForCssSheet collects the header, byte-order-mark and
 * @charset encodings from a response in one call. It then picks a single ByteEncoding by a fixed
 * precedence, using the caller's link and page charsets only as fallbacks.
 */
using RestSharp;

namespace DalsaVel.CssSheet
{
    public static class CssSheetExtension
    {
        /// <summary>
        /// 获取Link标签中的编码
        /// </summary>
        /// <param name="linkTag"></param>
        /// <returns></returns>
        public static string GetEncodingByLinkCharset(this string linkTag)
        {
            return CssSheetUtility.GetEncodingByLinkCharset(linkTag);
        }


        /// <summary>
        /// 删除Link标签中的字符集
        /// </summary>
        /// <param name="cssSheet"></param>
        /// <returns></returns>
        public static string DeleteCssSheetCharset(this string cssSheet)
        {
            return CssSheetUtility.DeleteCssSheetCharset(cssSheet);
        }


        public static CssSheetEncodingModel GetResponseEncodingForCssSheet(this IRestResponse response,string linkCharset,string pageCharset)
        {
            string headerEncoding, bomEncoding, charsetEncoding;
            CssSheetUtility.GetResponseEncodingForCss(response,out headerEncoding,out bomEncoding,out charsetEncoding);

            var encoding = new CssSheetEncodingModel()
            {
                HeaderEncoding = headerEncoding,
                ContentEncoding = charsetEncoding
            };

            // Only the header value has been checked against Encoding.GetEncoding; the later
            // sources are taken as found.
            if (!string.IsNullOrWhiteSpace(headerEncoding))
            {
                encoding.ByteEncoding = headerEncoding;
            }
            else if (!string.IsNullOrWhiteSpace(bomEncoding))
            {
                encoding.ByteEncoding = bomEncoding;
            }
            else if (!string.IsNullOrWhiteSpace(charsetEncoding))
            {
                encoding.ByteEncoding = charsetEncoding;
            }
            else if (!string.IsNullOrWhiteSpace(linkCharset))
            {
                encoding.ByteEncoding = linkCharset;
            }
            else if (!string.IsNullOrWhiteSpace(pageCharset))
            {
                encoding.ByteEncoding = pageCharset;
            }
            else
            {
                // Reached when every source is null or whitespace.
                encoding.ByteEncoding = "utf-8";
            }

            return encoding;
        }
    }
}

namespace DalsaVel.HtmlSheet
{
    /// <summary>
    /// Encodings found for an HTML response, by the source each came from.
    /// </summary>
    public class HtmlSheetEncodingModel
    {
        /// <summary>
        /// 从请求头中获取的编码
        /// </summary>
        public string HeaderEncoding { get; set; }


        /// <summary>
        /// 字节编码
        /// </summary>
        public string ByteEncoding { get; set; }


        /// <summary>
        /// 字符编码
        /// </summary>
        public string ContentEncoding { get; set; }
    }
}

namespace DalsaVel.CssSheet
{
    /// <summary>
    /// Encodings found for a stylesheet response, by the source each came from.
    /// </summary>
    public class CssSheetEncodingModel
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
        /// 样式编码
        /// </summary>
        public string ContentEncoding { get; set; }
    }
}

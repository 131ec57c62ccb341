namespace Tool.Common
{
    /// <summary>
    /// 默认编码、时间格式与页面解析用的标签和属性名
    /// </summary>
    internal static class FormatNames
    {
        /// <summary>
        /// 默认编码
        /// </summary>
        internal const string DefaultEncoding = "utf-8";

        /// <summary>
        /// 下载计时的显示格式
        /// </summary>
        internal const string ElapsedTimeFormat = "HH:mm:ss";

        /// <summary>
        /// base 标签
        /// </summary>
        internal const string BaseTag = "base";

        /// <summary>
        /// href 属性
        /// </summary>
        internal const string HrefAttribute = "href";

        /// <summary>
        /// src 属性
        /// </summary>
        internal const string SrcAttribute = "src";
    }
}

namespace Tool.Common
{
    /// <summary>
    /// 格式与默认编码; Go 为其别名
    /// </summary>
    internal static class DateFormats
    {
        /// <summary>
        /// 默认编码
        /// </summary>
        internal const string Xy = "utf-8";

        /// <summary>
        /// base 标签
        /// </summary>
        internal const string Fv = "base";

        /// <summary>
        /// href 属性
        /// </summary>
        internal const string Gp = "href";

        /// <summary>
        /// src 属性
        /// </summary>
        internal const string Wh = "src";
    }
}

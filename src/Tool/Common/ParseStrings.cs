namespace Tool.Common
{
    /// <summary>
    /// 页面解析用的选择器、属性名与正则
    /// </summary>
    internal static class HtmlNames
    {
        /// <summary>
        /// 注释中的 script 标签
        /// </summary>
        internal const string CommentScriptTag = @"<script[^>]*>";

        /// <summary>
        /// 注释中的 link 标签
        /// </summary>
        internal const string CommentLinkTag = @"<link[^>]*>";

        /// <summary>
        /// link 标签
        /// </summary>
        internal const string LinkTag = "link";

        /// <summary>
        /// link 的 rel 属性
        /// </summary>
        internal const string RelAttribute = "rel";

        /// <summary>
        /// style 标签与 style 属性
        /// </summary>
        internal const string Style = "style";

        /// <summary>
        /// 内联样式拼成的样式类名
        /// </summary>
        internal const string InlineStyleClass = "inline-style";

        /// <summary>
        /// flash 节点
        /// </summary>
        internal const string EmbedTag = "embed";
    }

    /// <summary>
    /// 样式表下载与解析的进度文字
    /// </summary>
    internal static class CssProgressMessages
    {
        internal const string ParseDone = "样式文件解析完成";

        internal const string Downloading = "下载样式文件";

        internal const string Parsing = "解析样式文件";
    }
}

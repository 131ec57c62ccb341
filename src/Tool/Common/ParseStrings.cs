namespace Tool.Common
{
    /// <summary>
    /// 页面解析用的选择器、属性名与正则
    /// </summary>
    internal static class Cx
    {
        /// <summary>
        /// 注释中的 script 标签
        /// </summary>
        internal const string Ip = @"<script[^>]*>";

        /// <summary>
        /// 注释中的 link 标签
        /// </summary>
        internal const string Bm = @"<link[^>]*>";

        /// <summary>
        /// link 标签
        /// </summary>
        internal const string Mv = "link";

        /// <summary>
        /// link 的 rel 属性
        /// </summary>
        internal const string En = "rel";

        /// <summary>
        /// style 标签与 style 属性
        /// </summary>
        internal const string Ey = "style";

        /// <summary>
        /// 内联样式拼成的样式类名
        /// </summary>
        internal const string Sb = "inline-style";

        /// <summary>
        /// flash 节点
        /// </summary>
        internal const string Md = "embed";
    }

    /// <summary>
    /// 样式表下载与解析的进度文字
    /// </summary>
    internal static class Bk
    {
        internal const string Fa = "样式文件解析完成";

        internal const string Im = "下载样式文件";

        internal const string Sf = "解析样式文件";
    }
}

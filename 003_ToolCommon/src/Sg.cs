namespace Tool.Common
{
    /// <summary>
    /// 授权验证失败时的日志
    /// </summary>
    internal static class Sg
    {
        internal const string Em = "超链接解析不可用";

        internal const string Hw = "页面解析不可用";

        internal const string Id = "样式解析不可用";
    }
}

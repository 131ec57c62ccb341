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

        internal const string Bn = "授权已停用，特殊标签未启用";

        internal const string Dr = "授权校验失败，特殊标签未启用";

        internal const string Pl = "授权已停用，查找插入未启用";

        internal const string Ys = "授权校验失败，查找插入未启用";
    }
}

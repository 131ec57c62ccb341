using System;
using System.Collections.Generic;

namespace Tool.Common
{
    /// <summary>
    /// 地址去重用的比较器
    /// </summary>
    internal static class Scof
    {
        internal static readonly IEqualityComparer<string> ScCss = StringComparer.OrdinalIgnoreCase;
    }
}

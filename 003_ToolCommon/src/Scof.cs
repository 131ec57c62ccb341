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
        internal static readonly IEqualityComparer<string> ScJs = StringComparer.OrdinalIgnoreCase;
        internal static readonly IEqualityComparer<string> ScPic = StringComparer.OrdinalIgnoreCase;
        internal static readonly IEqualityComparer<string> ScBgImg = StringComparer.OrdinalIgnoreCase;
        internal static readonly IEqualityComparer<string> ScFont = StringComparer.OrdinalIgnoreCase;
        internal static readonly IEqualityComparer<string> ScFlash = StringComparer.OrdinalIgnoreCase;
    }
}

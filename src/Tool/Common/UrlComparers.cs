using System;
using System.Collections.Generic;

namespace Tool.Common
{
    /// <summary>
    /// 地址去重用的比较器
    /// </summary>
    internal static class UrlComparers
    {
        internal static readonly IEqualityComparer<string> ScCss = ComparerOptions.IgnoreCaseComparer;
        internal static readonly IEqualityComparer<string> ScJs = ComparerOptions.IgnoreCaseComparer;
        internal static readonly IEqualityComparer<string> ScPic = ComparerOptions.IgnoreCaseComparer;
        internal static readonly IEqualityComparer<string> ScBgImg = ComparerOptions.IgnoreCaseComparer;
        internal static readonly IEqualityComparer<string> ScFont = ComparerOptions.IgnoreCaseComparer;
        internal static readonly IEqualityComparer<string> ScFlash = ComparerOptions.IgnoreCaseComparer;
    }
}

using System;
using System.Text.RegularExpressions;
using DwrUtility;

namespace Tool.Common
{
    /// <summary>
    /// 比较器与正则选项
    /// </summary>
    internal static class ComparerOptions
    {
        internal static readonly StringComparer IgnoreCaseComparer = StringComparer.OrdinalIgnoreCase;
        internal const RegexOptions IgnoreCaseOptions = RegexOptions.IgnoreCase;
        internal const RegexOptions IgnoreCaseSinglelineOptions = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    }

    /// <summary>
    /// 编号常量（DeviceMode、TagKind、Ns 为其别名）
    /// </summary>
    internal static class IndexedNumbers
    {
        internal const int NumberSlot0 = 4;
        internal const int NumberSlot1 = 5;
        internal const int NumberSlot2 = 6;
        internal const int NumberSlot3 = 7;
        internal const int NumberSlot4 = 8;
        internal const int NumberSlot5 = 9;
        internal const int NumberSlot6 = 0;
        internal const int NumberSlot7 = 1;
        internal const int NumberSlot8 = 2;
        internal const int NumberSlot9 = 3;
        // 字母名：第 K 个字母（QWERTYUIOP）即 NumberSlotK
        internal const int Q = NumberSlot0, W = NumberSlot1, E = NumberSlot2, R = NumberSlot3, T = NumberSlot4,
            Y = NumberSlot5, U = NumberSlot6, I = NumberSlot7, O = NumberSlot8, P = NumberSlot9;
    }

    internal static class FileExtensions
    {
        /// <summary>
        /// 页面扩展名
        /// </summary>
        internal const string Html = ".html";
        /// <summary>
        /// 新入队页面的扩展名
        /// </summary>
        internal const string Uk = Html;
    }

    /// <summary>
    /// 网页批量下载的分批方式
    /// </summary>
    internal static class PathConstants
    {
        internal const string FirstPath = "全部网址一批";
        internal const string SecondPath = "同一域名一批";
        internal const string ThirdPath = "每个网址一批";
    }

    /// <summary>
    /// 批量下载报告的位置：保存目录下，按时间命名
    /// </summary>
    internal static class PathBuilder
    {
        internal static string BasePath => AppConfig.SaveDirectory.IsWhiteSpace() ? ReportUtils.GetOutputPath() : AppConfig.SaveDirectory.TrimTrailingSlash();
        internal static string FullPath => System.IO.Path.Combine(BasePath, "下载报告_" + DateTime.Now.ToString("yyyyMMddHHmmss") + FileExtensions.Html);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// 一次下载的运行设置（AppConfig、AppEnvironment、E 为其别名）
    /// </summary>
    internal static class AppSettings2
    {
        /// <summary>
        /// 程序目录（不带末尾斜杠）
        /// </summary>
        internal static string BaseDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        internal static string BaseDirectoryWithSlash => BaseDirectory + Path.DirectorySeparatorChar;
        /// <summary>
        /// 保存目录
        /// </summary>
        internal static string ActiveTheme { get; set; }
        internal static DirectoryKind CurrentDocument { get; set; }
        /// <summary>
        /// 页面保存到根目录
        /// </summary>
        internal static bool IsVerbose { get; set; }
        /// <summary>
        /// 资源按类型保存到 static 目录
        /// </summary>
        internal static bool IsEnabled { get; set; }
        /// <summary>
        /// 逐个下载，每个之间停 MaxRetries 毫秒
        /// </summary>
        internal static bool IsBusy { get; set; }
        internal static int MaxRetries { get; set; }
        /// <summary>
        /// 图片宽、高（像素）与大小（KB）的 [最小, 最大]
        /// </summary>
        internal static int[] Widths { get; set; } = { 0, int.MaxValue };
        internal static int[] Heights { get; set; } = { 0, int.MaxValue };
        internal static int[] Offsets { get; set; } = { 0, int.MaxValue };
        /// <summary>
        /// 视为下载失败的状态码（0 为无响应）
        /// </summary>
        internal static List<int> SortOrders { get; set; } = new List<int> { 0, 400, 401, 403, 404, 405, 408, 410, 500, 501, 502, 503, 504 };
        /// <summary>
        /// 附件扩展名
        /// </summary>
        internal static List<string> Keywords { get; set; } = new List<string> { ".zip", ".rar", ".7z", ".gz", ".tar", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".txt", ".exe", ".apk", ".mp3", ".mp4" };
        /// <summary>
        /// 图片扩展名
        /// </summary>
        internal static List<string> ParsedParts { get; set; } = new List<string> { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".ico", ".svg" };
        /// <summary>
        /// 文件名中不能有的字符
        /// </summary>
        internal static char[] SeparatorChars { get; set; } = "\\/:*?\"<>|".ToCharArray();
        /// <summary>
        /// 路径中不能有的字符
        /// </summary>
        internal static char[] TrimChars { get; set; } = ":*?\"<>|".ToCharArray();
        /// <summary>
        /// 超链接、图片、图片 srcset、脚本的选择器
        /// </summary>
        internal static List<TagSelector> B3 { get; set; }
        internal static List<TagSelector> B4 { get; set; }
        internal static List<TagSelector> B5 { get; set; } = new List<TagSelector>
        {
            new TagSelector { Selector = "img[srcset]", Attribute = "srcset" },
            new TagSelector { Selector = "source[srcset]", Attribute = "srcset" }
        };
        internal static List<TagSelector> C1 { get; set; }
        /// <summary>
        /// 超链接须包含其一（空为不限）、须不包含的地址片段
        /// </summary>
        internal static List<string> A2 { get; set; } = new List<string>();
        internal static List<string> E5 { get; set; } = new List<string>();
        /// <summary>
        /// 不下载的图片地址片段
        /// </summary>
        internal static List<string> A3 { get; set; } = new List<string>();
        /// <summary>
        /// 不是网址的超链接开头
        /// </summary>
        internal static List<string> G4 { get; set; } = new List<string> { "javascript:", "mailto:", "tel:", "data:", "#" };
        /// <summary>
        /// 预加载 link 的 rel 值
        /// </summary>
        internal static List<string> G7 { get; set; } = new List<string> { "preload", "prefetch", "preconnect", "dns-prefetch", "prerender" };
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// 一次下载的运行设置
    /// </summary>
    internal static class AppConfig
    {
        /// <summary>
        /// 程序目录（不带末尾斜杠）
        /// </summary>
        internal static string BaseDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        internal static string BaseDirectoryWithSlash => BaseDirectory + Path.DirectorySeparatorChar;
        /// <summary>
        /// 保存目录
        /// </summary>
        internal static string SaveDirectory { get; set; }
        internal static SiteKind TaskKind { get; set; }
        /// <summary>
        /// 页面保存到根目录
        /// </summary>
        internal static bool SavePagesToRoot { get; set; }
        /// <summary>
        /// 资源按类型保存到 static 目录
        /// </summary>
        internal static bool SaveResourcesByType { get; set; }
        /// <summary>
        /// 逐个下载，每个之间停 DownloadPauseMs 毫秒
        /// </summary>
        internal static bool DownloadOneByOne { get; set; }
        internal static int DownloadPauseMs { get; set; }
        /// <summary>
        /// 图片宽、高（像素）与大小（KB）的 [最小, 最大]
        /// </summary>
        internal static int[] Widths { get; set; } = { 0, int.MaxValue };
        internal static int[] Heights { get; set; } = { 0, int.MaxValue };
        internal static int[] SizeKbRange { get; set; } = { 0, int.MaxValue };
        /// <summary>
        /// 视为下载失败的状态码（0 为无响应）
        /// </summary>
        internal static List<int> FailureStatusCodes { get; set; } = new List<int> { 0, 400, 401, 403, 404, 405, 408, 410, 500, 501, 502, 503, 504 };
        /// <summary>
        /// 附件扩展名
        /// </summary>
        internal static List<string> AttachmentExtensions { get; set; } = new List<string> { ".zip", ".rar", ".7z", ".gz", ".tar", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".txt", ".exe", ".apk", ".mp3", ".mp4" };
        /// <summary>
        /// 图片扩展名
        /// </summary>
        internal static List<string> ImageExtensions { get; set; } = new List<string> { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".ico", ".svg" };
        /// <summary>
        /// 文件名中不能有的字符
        /// </summary>
        internal static char[] InvalidFileNameChars { get; set; } = "\\/:*?\"<>|".ToCharArray();
        /// <summary>
        /// 路径中不能有的字符
        /// </summary>
        internal static char[] InvalidPathChars { get; set; } = ":*?\"<>|".ToCharArray();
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
        /// <summary>
        /// 数据目录（授权库、设置）
        /// </summary>
        internal static string D6 { get; set; }
        /// <summary>
        /// 停止下载
        /// </summary>
        internal static bool E1 { get; set; }
        /// <summary>
        /// 本次下载：域名、编码、Cookie、UserAgent、保留站外链接、下载附件、下载背景图片（图片任务）
        /// </summary>
        internal static List<string> A5 { get; set; } = new List<string>();
        internal static string B1 { get; set; }
        internal static string B2 { get; set; }
        internal static string C3 { get; set; }
        internal static bool A1 { get; set; }
        internal static bool G8 { get; set; }
        internal static bool G17 { get; set; }
        /// <summary>
        /// 页面扩展名；网址中没有文件名时各类型的默认文件名
        /// </summary>
        internal static string C5 { get; set; } = FileExtensions.Html;
        internal static string F1 { get; set; } = "index";
        internal static string F2 { get; set; } = "script";
        internal static string F3 { get; set; } = "style";
        internal static string F4 { get; set; } = "image";
        internal static string F5 { get; set; } = "bgimage";
        internal static string F6 { get; set; } = "font";
        internal static string F7 { get; set; } = "flash";
        internal static string F8 { get; set; } = "file";
        /// <summary>
        /// 每批下载个数在 app.config 中的键
        /// </summary>
        internal static string G3 { get; set; } = "PageSize";
        /// <summary>
        /// 内容相同的文件只保存一份
        /// </summary>
        internal static bool D3 { get; set; } = true;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;
using Tool.Parse;
using Tool.Service;

namespace Tool.Handler
{
    /// <summary>
    /// 把一次下载的设置写入运行设置，并清除上一次留下的状态
    /// </summary>
    internal static class ConcurrencyHandler
    {
        private static readonly char[] Separators = { '\r', '\n', ',', ';', '|', ' ' };

        internal static void ApplySetting(DownloadSetting s)
        {
            // 上一次留下的：停止标志、已检索的域名、每站的库、样式表循环标志
            AppSettings2.E1 = false;
            RuntimeState.HostSet.Clear();
            LiteStore.CloseAll();
            CssDocumentParser.Next = true;

            AppSettings2.A5 = Split(s.A2);
            AppSettings2.E5 = Split(s.A3);
            AppSettings2.B1 = s.A4;
            AppSettings2.B2 = s.A5;
            AppSettings2.C3 = s.A6;
            AppSettings2.A1 = s.A7;
            AppSettings2.A2 = Split(s.A10);
            AppSettings2.B3 = s.A12 ?? new List<TagSelector>();
            AppSettings2.B4 = s.A13 ?? new List<TagSelector>();
            AppSettings2.C1 = s.A15 ?? new List<TagSelector>();
            AppSettings2.SaveResourcesByType = s.A16;
            AppSettings2.SavePagesToRoot = s.A17;
            AppSettings2.SaveDirectory = s.A19;
            AppSettings2.G8 = s.A29;
            AppSettings2.TaskKind = s.A30;
            // 整站图片下载保存全部图片；其余任务按系统设置的图片下载方式 J1
            GlobalValues.A23 = s.A30 == SiteKind.A;
            HttpService.Timeout = s.A31 > 0 ? s.A31 : 30;
            AppSettings2.DownloadOneByOne = s.A32;
            AppSettings2.DownloadPauseMs = s.A33;
            AppSettings2.Widths = new[] { s.A36, s.A37 };
            AppSettings2.Heights = new[] { s.A38, s.A39 };
            AppSettings2.SizeKbRange = new[] { s.A40, s.A41 };
            AppSettings2.G17 = s.A42;
        }

        private static List<string> Split(string text)
        {
            return (text ?? "").Split(Separators, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }
    }
}

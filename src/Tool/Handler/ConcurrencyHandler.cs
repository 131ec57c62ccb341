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
            AppConfig.E1 = false;
            RuntimeState.HostSet.Clear();
            LiteStore.CloseAll();
            CssDocumentParser.Next = true;

            AppConfig.A5 = Split(s.A2);
            AppConfig.E5 = Split(s.A3);
            AppConfig.B1 = s.A4;
            AppConfig.B2 = s.A5;
            AppConfig.C3 = s.A6;
            AppConfig.A1 = s.A7;
            AppConfig.A2 = Split(s.A10);
            AppConfig.B3 = s.A12 ?? new List<TagSelector>();
            AppConfig.B4 = s.A13 ?? new List<TagSelector>();
            AppConfig.C1 = s.A15 ?? new List<TagSelector>();
            AppConfig.SaveResourcesByType = s.A16;
            AppConfig.SavePagesToRoot = s.A17;
            AppConfig.SaveDirectory = s.A19;
            AppConfig.G8 = s.A29;
            AppConfig.TaskKind = s.A30;
            // 整站图片下载保存全部图片；其余任务按系统设置的图片下载方式 J1
            GlobalValues.A23 = s.A30 == SiteKind.A;
            HttpService.Timeout = s.A31 > 0 ? s.A31 : 30;
            AppConfig.DownloadOneByOne = s.A32;
            AppConfig.DownloadPauseMs = s.A33;
            AppConfig.Widths = new[] { s.A36, s.A37 };
            AppConfig.Heights = new[] { s.A38, s.A39 };
            AppConfig.SizeKbRange = new[] { s.A40, s.A41 };
            AppConfig.G17 = s.A42;
        }

        private static List<string> Split(string text)
        {
            return (text ?? "").Split(Separators, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }
    }
}

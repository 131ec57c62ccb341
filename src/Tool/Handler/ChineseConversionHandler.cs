using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>
    /// 简繁互译：按选项 H1 改写已生成的网页（1/2 首页/整站简转繁，3/4 首页/整站繁转简）
    /// </summary>
    internal static class ChineseConversionHandler
    {
        internal static void Convert(List<FileRecord> pages, Action<StatusMessage> report)
        {
            var mode = RuntimeState.AppConfig?.H1 ?? 0;
            if (mode < 1 || mode > 4 || pages == null)
            {
                return;
            }
            // The home page is the depth-1 page; modes 2 and 4 take every page.
            var toTraditional = mode <= 2;
            var enc = RuntimeState.RequestModel.FileEncoding;
            foreach (var p in pages.Where(p => mode % 2 == 0 || p.Depth == 1))
            {
                var f = UrlHelper.GetSaveDirPath() + p.FilePath + p.FileName;
                try
                {
                    if (File.Exists(f))
                    {
                        File.WriteAllText(f, ContentCleaner.ConvertSimplifiedTraditional(File.ReadAllText(f, enc), toTraditional), enc);
                        report.Msg($"{(toTraditional ? "简体转繁体" : "繁体转简体")}: {p.FileName}");
                    }
                }
                catch (Exception e)
                {
                    ErrorLog.Log($"简繁转换失败: {f}", e);
                }
            }
        }
    }
}

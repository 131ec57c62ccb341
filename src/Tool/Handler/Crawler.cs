using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>
    /// 下载一个站点的全部步骤
    /// </summary>
    internal static class Crawler
    {
        /// <summary>
        /// 依次执行 0 初始化、1 下载页面、2 分析链接、3 下载资源、4 生成路径、5 生成网站，
        /// 每步的提示带上步骤号；返回网站是否已写出
        /// </summary>
        internal static bool DownloadSite(List<string> urls, Action<StatusMessage, int> report)
        {
            Action<StatusMessage> Step(int k) => m => report?.Invoke(m, k);

            if (urls == null || urls.Count == 0)
            {
                return false;
            }

            if (!SiteCrawler.TryStartCrawl(urls[0], Step(0)))
            {
                return false;
            }

            PageDownloader.Download(urls, Step(1));
            PageLinkSync.GetAllLinks(Step(2));
            ResourceDownloader.Download(Step(3));
            PathGenerator.Generate(Step(4));
            WebSiteBuilder.CreateWebSite(Step(5));

            return Directory.Exists(UrlHelper.GetSaveDirPath());
        }

        /// <summary>
        /// 一次任务的全部站点完成后（包括出错时）执行：释放存储，运行设置的程序
        /// </summary>
        internal static void AfterAllSites()
        {
            LiteStore.CloseAll();
            var run = RuntimeState.AppConfig?.I1;
            if (string.IsNullOrWhiteSpace(run) || !File.Exists(run))
            {
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo(run) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                ErrorLog.Log(run, e);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    /// <summary>
    /// 英中翻译 (TranslationHandler) 与简繁互译 (ChineseConversionHandler)：生成网站后改写已保存的网页
    /// </summary>
    [Collection("engine")]
    public class ConversionTests : IDisposable
    {
        static readonly Encoding Enc = Encoding.GetEncoding("gb18030");
        readonly string _root = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N")) + "/";
        readonly string _base = AppConfig.BaseDirectory, _data = AppConfig.D6;

        public ConversionTests() => Directory.CreateDirectory(_root);

        static string FreePrefix()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        // Pages as WebSiteBuilder leaves them: save dir + FilePath + FileName, in the run's encoding.
        List<FileRecord> Save(params string[] htmls)
        {
            RuntimeState.SaveDir = _root + Guid.NewGuid().ToString("N") + "/";
            Directory.CreateDirectory(RuntimeState.SaveDir);
            AppConfig.SaveDirectory = null;
            RuntimeState.RequestModel.FileEncoding = Enc;
            var pages = htmls.Select((h, i) => new FileRecord { FilePath = "", FileName = $"p{i}.html", Depth = i + 1 }).ToList();
            for (var i = 0; i < htmls.Length; i++) File.WriteAllText(RuntimeState.SaveDir + pages[i].FileName, htmls[i], Enc);
            return pages;
        }

        static string Read(FileRecord p) => File.ReadAllText(RuntimeState.SaveDir + p.FileName, Enc);

        [Fact]
        public void SiteDownloadTranslatesPagesAndConvertsTheHomePage()
        {
            var site = new HttpListener();
            var host = FreePrefix();
            site.Prefixes.Add(host);
            site.Start();
            var pages = new Dictionary<string, string>
            {
                ["/index.html"] = "<html><head><meta name=\"description\" content=\"A small site\"></head><body><p>Hello 简体</p><a href=\"a.html\">网站</a></body></html>",
                ["/a.html"] = "<html><body><p>简体网站</p><b> 简体网站 </b></body></html>",
            };
            new Thread(() =>
            {
                while (site.IsListening)
                {
                    try
                    {
                        var c = site.GetContext();
                        var b = pages.TryGetValue(c.Request.Url.AbsolutePath, out var h) ? Encoding.UTF8.GetBytes(h) : new byte[0];
                        c.Response.ContentType = "text/html; charset=utf-8";
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            TranslationHandler.Url = FreePrefix();
            var service = TranslateService.Start(TranslationHandler.Url);
            AppConfig.BaseDirectory = AppConfig.D6 = _root;
            try
            {
                RuntimeState.AppConfig = new SpecialTagSet { H1 = 1, H2 = 3 };
                var pv = new PanelSetting { Url = new List<string> { host + "index.html" }, Domain = "127.0.0.1", Depth = 3, Pn = 100, To = 10, Encoding = SiteFiles.SameAsSite, DirPath = _root + "out" };
                var setting = SiteCrawler.GetSetting(pv, SiteKind.Download);
                ConcurrencyHandler.ApplySetting(setting);
                Assert.True(Crawler.DownloadSite(setting.A1, null));
                var dir = UrlHelper.GetSaveDirPath() + "/";
                var index = File.ReadAllText(dir + "index.html");
                Assert.Contains("<p>[譯]Hello 簡體</p>", index);
                Assert.Contains(">[譯]網站</a>", index);
                Assert.Contains("content=\"[譯]A small site\"", index);
                Assert.Contains("<p>[译]简体网站</p><b> [译]简体网站 </b>", File.ReadAllText(dir + "a.html"));
            }
            finally
            {
                Crawler.AfterAllSites();
                site.Close();
                service.Close();
                RuntimeState.AppConfig = new SpecialTagSet();
            }
        }

        [Fact]
        public void SimplifiedTraditionalConvertsHomePageOrWholeSiteBothWays()
        {
            var pages = Save("<p>简体网站下载</p>", "<p>简体网站下载</p>");
            var msgs = new List<string>();
            void Run(int mode) { RuntimeState.AppConfig.H1 = mode; ChineseConversionHandler.Convert(pages, m => msgs.Add(m.Message)); }
            Run(0);
            Assert.Equal("<p>简体网站下载</p>", Read(pages[0]));
            Run(1);
            Assert.Equal(new[] { "<p>簡體網站下載</p>", "<p>简体网站下载</p>" }, pages.Select(Read));
            Run(2);
            Assert.Equal("<p>簡體網站下載</p>", Read(pages[1]));
            Run(3);
            Assert.Equal(new[] { "<p>简体网站下载</p>", "<p>簡體網站下載</p>" }, pages.Select(Read));
            Run(4);
            Assert.Equal("<p>简体网站下载</p>", Read(pages[1]));
            Assert.Equal(6, msgs.Count);
            RuntimeState.AppConfig.H1 = 0;
        }

        [Fact]
        public void TranslationKeepsTheTiersRateAndLeavesThePageOnFailure()
        {
            const string page = "<p>Hello world</p>";
            var pages = Save(page);
            TranslationHandler.Url = FreePrefix();
            RuntimeState.AppConfig.H2 = 3;
            TranslationHandler.Translate(pages, null);
            Assert.Equal(page, Read(pages[0]));

            var service = TranslateService.Start(TranslationHandler.Url);
            try
            {
                RuntimeState.AppConfig.H2 = 0;
                TranslationHandler.Translate(pages, null);
                Assert.Equal(page, Read(pages[0]));
                // 未注册时高级版、尊享版按标准版每秒 1 个
                pages = Save("<p>text a</p><p>text b</p><p>text c</p>");
                RuntimeState.AppConfig.H2 = 3;
                var unlicensed = Stopwatch.StartNew();
                TranslationHandler.Translate(pages, null);
                Assert.InRange(unlicensed.Elapsed.TotalSeconds, 1.9, 4.5);
                GlobalValues.A19 = true;
                for (var tier = 1; tier <= 3; tier++)
                {
                    var n = 2 * TranslationHandler.Rate(tier) + 1;
                    pages = Save(string.Concat(Enumerable.Range(0, n).Select(i => $"<p>text {i}</p>")));
                    RuntimeState.AppConfig.H2 = tier;
                    var sw = Stopwatch.StartNew();
                    TranslationHandler.Translate(pages, null);
                    // Three batches of the tier's size, one a second.
                    Assert.InRange(sw.Elapsed.TotalSeconds, 1.9, 4.5);
                    Assert.Contains($"<p>[译]text {n - 1}</p>", Read(pages[0]));
                }
            }
            finally
            {
                service.Close();
                GlobalValues.A19 = false;
                RuntimeState.AppConfig.H2 = 0;
            }
        }

        public void Dispose()
        {
            LiteStore.CloseAll();
            AppConfig.BaseDirectory = _base;
            AppConfig.D6 = _data;
            try { Directory.Delete(_root, true); } catch (Exception) { }
        }
    }
}

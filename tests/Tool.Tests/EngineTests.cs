using System;
using System.Collections.Generic;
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
using Tool.Service;
using Xunit;

namespace Tool.Tests
{
    /// <summary>
    /// 下载引擎：由测试在 127.0.0.1 上提供一个小网站
    /// </summary>
    [Collection("engine")]
    public class EngineTests : IDisposable
    {
        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        readonly HttpListener _http = new HttpListener();
        readonly Dictionary<string, (string Type, byte[] Body)> _site = new Dictionary<string, (string, byte[])>();
        readonly string _root = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        readonly string _host;
        string _cookie;
        readonly string _base = AppConfig.BaseDirectory, _data = AppConfig.D6;

        public EngineTests()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            _host = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _http.Prefixes.Add(_host + "/");
            _http.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            Directory.CreateDirectory(_root);
            AppConfig.BaseDirectory = AppConfig.D6 = _root;
        }

        void Serve()
        {
            while (_http.IsListening)
            {
                try
                {
                    var c = _http.GetContext();
                    _cookie = c.Request.Headers["Cookie"];
                    if (_site.TryGetValue(c.Request.Url.AbsolutePath, out var r))
                    {
                        c.Response.ContentType = r.Type;
                        c.Response.OutputStream.Write(r.Body, 0, r.Body.Length);
                    }
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
                catch (Exception) { }
            }
        }

        void Page(string path, string html) => _site[path] = ("text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));

        bool Crawl(HashSet<int> steps, Action<int> onStep = null)
        {
            var pv = new PanelSetting { Url = new List<string> { _host + "/index.html" }, Domain = "127.0.0.1", Depth = 3, Pn = 100, To = 10, Encoding = SiteFiles.SameAsSite, DirPath = Path.Combine(_root, "out") };
            var setting = SiteCrawler.GetSetting(pv, SiteKind.Download);
            ConcurrencyHandler.ApplySetting(setting);
            try
            {
                return Crawler.DownloadSite(setting.A1, (m, k) => { steps.Add(k); onStep?.Invoke(k); });
            }
            finally
            {
                Crawler.AfterAllSites();
            }
        }

        string Saved(string file) => Path.Combine(UrlHelper.GetSaveDirPath() + "/" + file);

        [Fact]
        public void SiteIsSavedWithLocalLinksAndItsResources()
        {
            Page("/index.html", "<html><head><link rel=\"stylesheet\" href=\"css/site.css\"><script src=\"/js/app.js\"></script></head><body>" +
                "<a href=\"a.html\">a</a><a href=\"/b/c.html\">c</a><a href=\"missing.html\">x</a>" +
                "<img src=\"img/logo.png\"><img src=\"img/copy.png\"></body></html>");
            Page("/a.html", "<html><body><a href=\"index.html\">home</a><img src=\"/img/logo.png\"></body></html>");
            Page("/b/c.html", "<html><body><a href=\"../a.html\">a</a></body></html>");
            _site["/css/site.css"] = ("text/css", Encoding.UTF8.GetBytes("@import url(\"base.css\");\nbody{background:url(../img/bg.png)}\n@font-face{font-family:f;src:url(/fonts/f.woff)}"));
            _site["/css/base.css"] = ("text/css", Encoding.UTF8.GetBytes("h1{color:red}"));
            _site["/js/app.js"] = ("application/javascript", Encoding.UTF8.GetBytes("var a=1;"));
            _site["/img/logo.png"] = _site["/img/copy.png"] = ("image/png", Png);
            _site["/img/bg.png"] = ("image/png", new byte[] { 0x89, 9, 9 });
            _site["/fonts/f.woff"] = ("font/woff", new byte[] { 7, 7 });

            var steps = new HashSet<int>();
            Assert.True(Crawl(steps));
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, steps.OrderBy(p => p));

            foreach (var f in new[] { "index.html", "a.html", "b/c.html", "css/site.css", "css/base.css", "js/app.js", "img/logo.png", "img/bg.png", "fonts/f.woff" })
                Assert.True(File.Exists(Saved(f)), f);
            // 相同内容的两张图片只保存一次
            Assert.False(File.Exists(Saved("img/copy.png")));

            var index = File.ReadAllText(Saved("index.html"));
            Assert.Contains("href=\"a.html\"", index);
            Assert.Contains("href=\"b/c.html\"", index);
            Assert.Contains("href=\"css/site.css\"", index);
            Assert.Contains("src=\"js/app.js\"", index);
            Assert.Equal(2, index.Split(new[] { "src=\"img/logo.png\"" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain(_host + "/a.html", index);
            Assert.Contains("href=\"../a.html\"", File.ReadAllText(Saved("b/c.html")));
            var css = File.ReadAllText(Saved("css/site.css"));
            Assert.Contains("../img/bg.png", css);
            Assert.Contains("../fonts/f.woff", css);

            // 404 的页面记为失败，不保存
            Assert.False(File.Exists(Saved("missing.html")));
            Assert.Contains(new ErrorUrlRepository().GetList<ErrorUrlRecord>(), p => p.Url == _host + "/missing.html" && p.HttpStatusCode == 404);

            // 同一站点再下载一次：上次的记录不会带进这次；缓存文件没了的资源重新下载，缓存记录只留一条
            var cached = new ErrorUrlRepository().GetList<TempFileRecord>().Single(p => p.Url == _host + "/fonts/f.woff");
            File.Delete(AppConfig.BaseDirectoryWithSlash + cached.TempPathName + cached.TempFileName);
            Assert.True(Crawl(new HashSet<int>()));
            Assert.Single(new ErrorUrlRepository().GetList<TempFileRecord>(), p => p.Url == _host + "/fonts/f.woff");
        }

        [Fact]
        public void PagesAreReadInTheirOwnEncodingAndSavedInTheHomePages()
        {
            var gb = Encoding.GetEncoding("gb2312");
            _site["/index.html"] = ("text/html", gb.GetBytes("<html><head><meta charset=\"gb2312\"><title>中文网站</title></head><body><a href=\"a.html\">关于</a></body></html>"));
            Page("/a.html", "<html><head><meta charset=\"utf-8\"></head><body>内页</body></html>");
            Assert.True(Crawl(new HashSet<int>()));
            Assert.Contains("<title>中文网站</title>", File.ReadAllText(Saved("index.html"), gb));
            Assert.Contains("内页", File.ReadAllText(Saved("a.html"), gb));
        }

        [Fact]
        public void TheCookieIsSentOnlyWhenGiven()
        {
            Page("/index.html", "x");
            HttpService.GetPage(_host + "/index.html", "ua", "sid=abc123; lang=zh", 0);
            Assert.Contains("sid=abc123", _cookie);
            Assert.Contains("lang=zh", _cookie);
            HttpService.GetPage(_host + "/index.html", "ua", "", 0);
            Assert.Null(_cookie);
        }

        [Fact]
        public void StopFlagAndDepthEndTheCrawl()
        {
            // 免费版深度固定为 3：d4 不下载
            for (var i = 1; i <= 4; i++) Page(i == 1 ? "/index.html" : "/d" + i + ".html", "<a href=\"d" + (i + 1) + ".html\">next</a>");

            // 第一轮中按下停止：只保存首页（先于完整下载，下载过的页面会从缓存取用）
            Crawl(new HashSet<int>(), k => { if (k == 1) AppConfig.E1 = true; });
            Assert.True(File.Exists(Saved("index.html")));
            Assert.False(File.Exists(Saved("d2.html")));

            Assert.True(Crawl(new HashSet<int>()));
            Assert.True(File.Exists(Saved("d3.html")));
            Assert.False(File.Exists(Saved("d4.html")));
        }

        [Fact]
        public void PageQuotaAndDepthLimitOnlyPagesAndUnknownLinks()
        {
            FileRecord R(int type, int depth) => new FileRecord { ObjectUrl = Guid.NewGuid().ToString(), FileCustomType = type, Depth = depth };
            var stored = new List<FileRecord> { R(1, 1), R(1, 2) };
            var found = new List<FileRecord> { R(1, 2), R(4, 2), R(1, 2), R(1, 9), R(2, 9), R(3, 9) };
            var add = PageDownloader.SelectBatchToSave(stored, 3, 4, found);
            Assert.Equal(2, add.Count(p => p.FileCustomType == 1 || p.FileCustomType == 4));
            Assert.DoesNotContain(add, p => p.FileCustomType == 4);
            Assert.Equal(2, add.Count(p => p.FileCustomType >= 2 && p.FileCustomType <= 3));
        }

        public void Dispose()
        {
            _http.Close();
            LiteStore.CloseAll();
            AppConfig.BaseDirectory = _base;
            AppConfig.D6 = _data;
            try { Directory.Delete(_root, true); } catch (Exception) { }
        }
    }
}

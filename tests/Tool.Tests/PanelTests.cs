using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    /// <summary>
    /// 四个下载任务从主窗口走到结果：第一步 → 设置页 → 开始下载 → 输出
    /// </summary>
    [Collection("engine")]
    public class PanelTests : IDisposable
    {
        readonly string _root = NewDir();
        readonly string _base = AppConfig.BaseDirectory, _data = AppConfig.D6;
        readonly List<Form> _windows = new List<Form>();

        public PanelTests()
        {
            AppConfig.BaseDirectory = AppConfig.D6 = _root;
        }

        public void Dispose()
        {
            _windows.ForEach(w => w.Dispose());
            LiteStore.CloseAll();
            AppConfig.BaseDirectory = _base;
            AppConfig.D6 = _data;
        }

        // 本机上的小站：首页链到第二页，两张图片中有一张宽于未注册时的 1000 像素上限
        static readonly string Site = Serve(new Dictionary<string, byte[]>
        {
            ["/"] = Html("<a href=\"/p2.html\">p2</a><img src=\"/ok.png\"><img src=\"/wide.png\">"),
            ["/p2.html"] = Html("<a href=\"/\">home</a><img src=\"/ok.png\">"),
            ["/q.html"] = Html("<p>q</p>"),
            ["/slow.html"] = Html("<a href=\"/p2.html\">p2</a>"),
            ["/ok.png"] = Png(300, 200),
            ["/wide.png"] = Png(1200, 50),
        });

        static byte[] Html(string body) => Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"><title>t</title></head><body>" + body + "</body></html>");

        static byte[] Png(int w, int h)
        {
            using (var b = new Bitmap(w, h))
            using (var m = new MemoryStream())
            {
                b.Save(m, ImageFormat.Png);
                return m.ToArray();
            }
        }

        static string Serve(Dictionary<string, byte[]> files)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var c = http.GetContext();
                    var path = c.Request.Url.AbsolutePath;
                    if (path == "/slow.html") Thread.Sleep(1000);
                    if (files.TryGetValue(path, out var body))
                    {
                        c.Response.ContentType = path.EndsWith(".png") ? "image/png" : "text/html; charset=utf-8";
                        c.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return $"http://127.0.0.1:{port}/";
        }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "panel_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// 在主窗口的第 tab 页输入网址，点“下一步”，返回它换上的设置页
        /// </summary>
        T Forward<T>(int tab, string text) where T : Control
        {
            var w = new MainWindow();
            _windows.Add(w);
            w.Show();
            w.Jobs.SelectedIndex = tab;
            var step = (UrlStep)w.Jobs.TabPages[tab].Controls[0];
            step.tbUrl.Text = text;
            step.btnNext.PerformClick();
            return Assert.IsType<T>(Assert.Single(step.Controls.Cast<Control>()));
        }

        /// <summary>
        /// 选保存目录、开始下载，等到“返回上一步”重新可用（下载结束）
        /// </summary>
        static void Run(Control panel, string dir, bool stop = false)
        {
            Field<TextBox>(panel, "txtPath").Text = dir;
            var start = Field<Button>(panel, "btnDownload");
            start.PerformClick();
            Assert.Equal(StringLiterals.StopDownload, start.Text);
            for (var until = DateTime.Now.AddSeconds(30); stop && Field<TextBox>(panel, "txtMsg").Text == "" && DateTime.Now < until;)
            {
                Application.DoEvents();
            }
            if (stop) start.PerformClick();
            var back = Field<Button>(panel, "bntBack");
            for (var until = DateTime.Now.AddMinutes(2); !back.Enabled && DateTime.Now < until;)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(back.Enabled);
        }

        static string[] Files(string dir, string pattern) => Directory.GetFiles(dir, pattern, SearchOption.AllDirectories);

        [Fact]
        public void WholeSiteJobWritesTheSiteAndSavesItsSettingsUnderTheUrl()
        {
            var dir = NewDir();
            Run(Forward<Setting>(0, Site), dir);
            Assert.True(Files(UrlHelper.GetSaveDirPath(), "*.html").Length >= 2);
            Assert.Equal(dir, SettingStore.Load<PanelSetting>(Site).DirPath);
        }

        [Fact]
        public void PageBatchJobKeepsTwoUrlsAndWritesAReportForItsBatches()
        {
            var dir = NewDir();
            var panel = Forward<PageBatchSetting>(1, Site + "\r\n" + Site + "q.html\r\n" + Site + "p2.html");
            Assert.Equal(2, Field<TextBox>(panel, "tbUrl").Lines.Length);
            Field<ComboBox>(panel, "cbxBatch").SelectedIndex = 2;
            Run(panel, dir);
            Assert.Single(Files(dir, "下载报告_*.html"));
        }

        [Fact]
        public void SiteBatchJobDownloadsTheFirstSiteOnly()
        {
            var dir = NewDir();
            var panel = Forward<SiteBatchSetting>(2, Site + "\r\n" + Site + "p2.html");
            Assert.Single(Field<TextBox>(panel, "tbUrl").Lines);
            Run(panel, dir);
            Assert.Equal(2, Files(UrlHelper.GetSaveDirPath(), "*.html").Length);
        }

        [Fact]
        public void SiteImageJobKeepsOnlyImagesWithinTheFixedLimits()
        {
            var dir = NewDir();
            Run(Forward<SiteImageSetting>(3, Site), dir);
            var images = Files(UrlHelper.GetSaveDirPath(), "*.png");
            Assert.Single(images);
            using (var b = new Bitmap(new MemoryStream(File.ReadAllBytes(images[0])))) Assert.Equal(300, b.Width);
        }

        [Fact]
        public void BrowserCallbackFillsTheBoxesThatTheDownloadSends()
        {
            var panel = Forward<Setting>(0, Site);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var browser = Application.OpenForms.OfType<CustomBrowser>().FirstOrDefault();
                if (browser == null) return;
                timer.Stop();
                Field<Action<string, string>>(browser, "onDone")("sid=1", "UA/1");
                browser.Close();
            };
            timer.Start();
            typeof(Setting).GetMethod("btnCu_Click", flags).Invoke(panel, new object[] { null, EventArgs.Empty });

            Assert.Equal(Alerts.CustomUserAgent, Field<ComboBox>(panel, "cbSimulation").Text);
            var setting = (DownloadSetting)typeof(Setting).GetMethod("GetSetting", flags).Invoke(panel, null);
            Assert.Equal(new[] { "sid=1", "UA/1" }, new[] { setting.A5, setting.A6 });
        }

        [Fact]
        public void ChecksRefuseBadUrlsAndAnEmptySaveFolderAndStopEndsARun()
        {
            var main = new Main();
            foreach (var bad in new[] { " ", "example.com", "ftp://example.com/" })
            {
                main.tbUrl.Text = bad;
                Assert.Null(main.Check());
            }
            var batch = new PageBatch();
            batch.tbUrl.Text = "http://a.test/\r\n\r\n http//b.test/ ";
            Assert.Equal(new[] { "http://a.test/", "http://b.test/" }, batch.Check());
            batch.tbUrl.Text = "http://a.test/\r\nnot a url";
            Assert.Null(batch.Check());

            var panel = Forward<Setting>(0, Site);
            Field<TextBox>(panel, "txtPath").Text = " ";
            var start = Field<Button>(panel, "btnDownload");
            start.PerformClick();
            Assert.Equal(StringLiterals.StartDownload, start.Text);

            // 下载开始后点“停止下载”：第一轮之后不再抓取，第二页不会写出
            panel = Forward<Setting>(0, Site + "slow.html");
            Run(panel, NewDir(), stop: true);
            var save = UrlHelper.GetSaveDirPath();
            Assert.True(!Directory.Exists(save) || Files(save, "p2*").Length == 0);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    /// <summary>
    /// 选项对话框：各分区保存、载入、恢复默认值；选项在下载出的网页上的效果
    /// </summary>
    [Collection("engine")]
    public class OptionsTests : IDisposable
    {
        readonly HttpListener _http = new HttpListener();
        readonly Dictionary<string, string> _site = new Dictionary<string, string>();
        readonly string _root = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));
        readonly string _host;
        readonly string _base = AppConfig.BaseDirectory, _data = AppConfig.D6;

        public OptionsTests()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            _host = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _http.Prefixes.Add(_host + "/");
            _http.Start();
            new Thread(() =>
            {
                while (_http.IsListening)
                {
                    try
                    {
                        var c = _http.GetContext();
                        var ok = _site.TryGetValue(c.Request.Url.AbsolutePath, out var body);
                        c.Response.StatusCode = ok ? 200 : 404;
                        c.Response.ContentType = c.Request.Url.AbsolutePath.EndsWith(".png") ? "image/png" : "text/html; charset=utf-8";
                        var b = Encoding.UTF8.GetBytes(body ?? "");
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            Directory.CreateDirectory(_root);
            AppConfig.BaseDirectory = AppConfig.D6 = _root;
        }

        /// <summary>C1 每次保存换新编号，只比较种类与内容</summary>
        static string Json(SpecialTagSet m)
        {
            var c1 = m.C1;
            m.C1 = null;
            var s = JsonConvert.SerializeObject(m) + string.Join(",", (c1 ?? new List<SpecialTag>()).Select(p => p.C2 + p.C3));
            m.C1 = c1;
            return s;
        }

        static void Click(SysSetting d, string name) =>
            typeof(SysSetting).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, null });

        string Saved(string file) => UrlHelper.GetSaveDirPath() + "/" + file;

        void Crawl(SpecialTagSet options, string start = "/index.html")
        {
            new SettingsDataAccess<SpecialTagSet>().Save(options);
            RuntimeState.AppConfig = new SettingsDataAccess<SpecialTagSet>().Get();
            var pv = new PanelSetting { Url = new List<string> { _host + start }, Domain = "127.0.0.1", Depth = 3, Pn = 100, To = 10, Encoding = SiteFiles.SameAsSite, DirPath = Path.Combine(_root, "out") };
            var setting = SiteCrawler.GetSetting(pv, SiteKind.Download);
            ConcurrencyHandler.ApplySetting(setting);
            try
            {
                Crawler.DownloadSite(setting.A1, (m, k) => { });
            }
            finally
            {
                Crawler.AfterAllSites();
            }
        }

        [Fact]
        public void DialogSavesEverySectionRefusesBadInputAndResets()
        {
            var txt = Path.Combine(_root, "a.txt");
            File.WriteAllText(txt, "a|b");
            var m = new SpecialTagSet
            {
                A9 = 2, B3 = true, IsAnalyseCaseSensitive = true, IsOld = true, J1 = 3, J2 = ".zip\r\n/private/", IsMaskExcludedTerms = true,
                C1 = new List<SpecialTag> { new SpecialTag { C2 = IndexedNumbers.O, C3 = "img:data-src" } },
                D1 = txt, D2 = txt, D3 = 5, E1 = txt, F1 = txt, F2 = 4, F3 = true, G1 = "<ins.*?</ins>", G2 = true, G3 = true, H1 = 4, H2 = 2, I1 = txt,
            };
            using (var d = new SysSetting())
            {
                d.UserControls.ForEach(u => u.InitData(u, m, false));
                Click(d, "btnOk_Click");
                Assert.Equal(Json(m), Json(RuntimeState.AppConfig));
            }
            // 如重启后：从存储读出，重新打开的对话框显示同样的值
            LiteStore.CloseAll();
            Assert.Equal(Json(m), Json(new SettingsDataAccess<SpecialTagSet>().Get()));
            using (var d = new SysSetting())
            {
                var shown = new SpecialTagSet();
                d.UserControls.ForEach(u => Assert.True(u.SetValue(u, shown).Ok, u.Name));
                Assert.Equal(Json(m), Json(shown));

                // 查找替换文件不存在：不保存，返回提示与其输入框；错误的正则同样被拒
                var rep = d.UserControls.OfType<SysQryRep>().Single();
                rep.InitData(rep, new SpecialTagSet { E1 = Path.Combine(_root, "none.txt") }, false);
                var r = rep.SetValue(rep, new SpecialTagSet());
                Assert.Equal(Hints.FileMissing, r.Msg);
                Assert.EndsWith("none.txt", r.InputTextBox.Text);
                Click(d, "btnOk_Click");
                Assert.Equal(txt, new SettingsDataAccess<SpecialTagSet>().Get().E1);
                var dc = d.UserControls.OfType<SysDelCode>().Single();
                dc.InitData(dc, new SpecialTagSet { G1 = "a((" }, false);
                Assert.False(dc.SetValue(dc, new SpecialTagSet()).Ok);

                Click(d, "lblReset_LinkClicked");
                Assert.Equal(Json(new SpecialTagSet()), Json(new SettingsDataAccess<SpecialTagSet>().Get()));
            }
        }

        [Fact]
        public void FreeOptionsShowInTheSavedPages()
        {
            var ran = Path.Combine(_root, "ran");
            var prog = Path.Combine(_root, "done.sh");
            File.WriteAllText(prog, "#!/bin/sh\ntouch " + ran + "\n");
            Process("chmod", "+x " + prog);
            _site["/index.html"] = "<html><body>简体<a href=\"b/c.html\">c</a><a href=\"gone.html\">x</a><a href=\"f.zip\">z</a><img src=\"i.png\"></body></html>";
            _site["/b/c.html"] = "<html><body><a href=\"../index.html\">home</a><img src=\"j.png\"></body></html>";
            _site["/f.zip"] = _site["/i.png"] = _site["/b/j.png"] = "zip";

            Crawl(new SpecialTagSet { A9 = 1, IsOld = true, J2 = ".zip", H1 = 2, I1 = prog, J1 = 1 });
            string[] Image(string name) => Directory.GetFiles(UrlHelper.GetSaveDirPath(), name, SearchOption.AllDirectories);
            Assert.Empty(Image("i.png"));                                    // J1：首页图片不下载
            Assert.Single(Image("j.png"));
            var index = File.ReadAllText(Saved("index.html"));
            Assert.Contains("簡體", index);                                  // H1：整站简转繁
            Assert.Contains("href=\"/\"", index);                            // A9：未下载的链接填 “/”
            Assert.False(File.Exists(Saved("f.zip")));                       // J2：排除的文件
            Assert.DoesNotContain("../", File.ReadAllText(Saved("b/c.html"))); // IsOld：不用相对路径
            Thread.Sleep(500);
            Assert.True(File.Exists(ran));                                   // I1：完成后运行程序

            _site["/home.html"] = "<html><body>home</body></html>";
            Crawl(new SpecialTagSet { B3 = true }, "/home.html");
            Assert.True(File.Exists(Saved("index.html")));                   // B3：首页文件名改为 index
        }

        [Fact]
        public void LicensedOptionsApplyOnlyBehindTheGate()
        {
            var rep = Path.Combine(_root, "rep.txt");
            File.WriteAllText(rep, "old|new");
            _site["/index.html"] = "<html><body>old<ins>ad</ins></body></html>";
            var options = new SpecialTagSet { E1 = rep, G1 = "<ins>.*?</ins>" };

            Crawl(options);
            Assert.Contains("old<ins>ad</ins>", File.ReadAllText(Saved("index.html")));

            GlobalValues.A19 = true;
            try
            {
                Crawl(options);
                var index = File.ReadAllText(Saved("index.html"));
                Assert.Contains("new", index);
                Assert.DoesNotContain("<ins>", index);
            }
            finally
            {
                GlobalValues.A19 = false;
            }
        }

        static void Process(string file, string args) => System.Diagnostics.Process.Start(file, args).WaitForExit();

        public void Dispose()
        {
            _http.Close();
            LiteStore.CloseAll();
            RuntimeState.AppConfig = new SpecialTagSet();
            AppConfig.BaseDirectory = _base;
            AppConfig.D6 = _data;
            try { Directory.Delete(_root, true); } catch (Exception) { }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Tool.Common;
using Tool.Models;
using Xunit;

// 程序的运行状态是进程内静态的（一次只运行一个任务），测试也依次执行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tool.Tests
{
    /// <summary>
    /// 公共规则，经程序连接它们的类调用
    /// </summary>
    public class CommonTests
    {
        static string TempDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "tooltest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static void SetPrivate<T>(string name, object value) =>
            typeof(T).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        [Fact]
        public void UrlsAreRepairedParsedAndRecognised()
        {
            Assert.True(UrlHelper.RepairUrl("www.a.com/x", out var u1));
            Assert.Equal("//www.a.com/x", u1);
            Assert.True(UrlHelper.RepairUrl("http//a.com", out var u2));
            Assert.Equal("http://a.com", u2);
            Assert.True(UrlHelper.RepairUrl("https:a.com", out var u3));
            Assert.Equal("https://a.com", u3);
            Assert.False(UrlHelper.RepairUrl("http://a.com", out _));
            Assert.Equal("a.com", "http//a.com/p?q=1".ToUri().Host);
            Assert.Null("not a url".ToUri());
            Assert.True("data:image/png;base64,iVBORw0KGgo=".IsBase64Img());
            Assert.False("http://a.com/data.png".IsBase64Img());
            Assert.True(UrlMatcher.TryGetHostRoot("https://web.archive.org/web/20200101000000/http://example.com/a.html", out var root));
            Assert.Equal("//example.com/", root);
            Assert.False(UrlMatcher.TryGetHostRoot("http://example.com/a.html", out _));
            Assert.False(UrlMatcher.TryGetHostRoot("https://web.archive.org/web/20200101000000/http:///x", out _));
            var twice = "http://a.com/https://web.archive.org/web/20200101000000/http://b.com/";
            Assert.True(UrlMatcher.TryGetAfterMatch("https://web.archive.org/web/20200101000000/" + twice, out var after));
            Assert.Equal(twice, after);
        }

        [Fact]
        public void RelativeAndAbsoluteUrls()
        {
            Assert.Equal("../d/e.css", "a/b/c.html".GetRelativePath("a/d/e.css"));
            Assert.Equal("img/p.png", "a/c.html".GetRelativePath("a/img/p.png"));
            RuntimeState.AppConfig.IsOld = true;
            try { Assert.Equal("/a/d/e.css", "a/b/c.html".GetRelativePath("/a/d/e.css")); }
            finally { RuntimeState.AppConfig.IsOld = false; }

            var page = new Uri("http://a.com/x/y.html");
            Assert.Equal("http://a.com/img/p.png", page.ResolveAbsoluteUrl("../img/p.png#top"));
            Assert.Equal("http://b.com/c", page.ResolveAbsoluteUrl("///b.com/c"));
            Assert.Equal("http://a.com/x/q?a=1&b=2", page.ResolveAbsoluteUrl(" q?a=1&amp;b=2 "));
            Assert.Equal("", page.ResolveAbsoluteUrl("  "));

            // 较短的链接包含在较长的链接里时，不会改坏较长的那个
            var css = "url(img/a.png) url(../img/a.png)".ReplaceLinkCss(new List<LinkRewrite>
            {
                new LinkRewrite("img/a.png", "img/a-1.png", Guid.NewGuid(), ResourceType.BgImg),
                new LinkRewrite("../img/a.png", "../i/a.png", Guid.NewGuid(), ResourceType.BgImg),
            });
            Assert.Equal("url(img/a-1.png) url(../i/a.png)", css.ReplaceBack());
        }

        [Fact]
        public void SiteDomainKeepsOneLabelBeforeTheSuffix()
        {
            Assert.Equal("example.com.cn", ReportUtils.GetSiteDomain("http://www.example.com.cn/a"));
            Assert.Equal("example.co.uk", ReportUtils.GetSiteDomain("https://blog.example.co.uk/"));
            Assert.Equal("company.cn", ReportUtils.GetSiteDomain("http://www.company.cn"));
            Assert.Equal("example.com", ReportUtils.GetSiteDomain("http://a.b.example.com:8080/"));
            Assert.Equal("x.com.cn", ReportUtils.ExtractTrailingDomain("x.com.cn"));
            Assert.Equal("bcde.cn", ReportUtils.ExtractTrailingDomain("a.bcde.cn"));
            Assert.Equal("b.c.d", ReportUtils.ExtractTrailingDomain("a.b.c.d"));
            Assert.Equal("localhost", ReportUtils.ExtractTrailingDomain("localhost"));
        }

        [Fact]
        public void UrlBatchesFollowTheChosenPlan()
        {
            var urls = new List<string> { "http://a.com/1", "http://b.com/1", "http://a.com/2" };
            Assert.Equal(urls, ReportUtils.GetUrlBatches(urls, PathConstants.FirstPath).Single().Bu);
            var byHost = ReportUtils.GetUrlBatches(urls, PathConstants.SecondPath);
            Assert.Equal(new[] { 2, 1 }, byHost.Select(p => p.Bu.Count));
            Assert.Equal(new[] { "http://a.com/1", "http://a.com/2" }, byHost[0].Bu);
            Assert.Equal(3, ReportUtils.GetUrlBatches(urls, PathConstants.ThirdPath).Count);
            Assert.Empty(ReportUtils.GetUrlBatches(urls, "other"));
        }

        [Fact]
        public void ImagesOutsideTheLimitsAreRefused()
        {
            Assert.True(ReportUtils.IsImageWithinLimits(new[] { 10, 20 }, new[] { 0, 5 }, new[] { 0, 1 }, new[] { 20, 5, 1 }));
            Assert.False(ReportUtils.IsImageWithinLimits(new[] { 10, 20 }, new[] { 0, 5 }, new[] { 0, 1 }, new[] { 21, 5, 1 }));
            Assert.False(ReportUtils.IsImageWithinLimits(new[] { 10, 20 }, new[] { 0, 5 }, new[] { 0, 1 }, new[] { 15, 6, 1 }));
            Assert.False(ReportUtils.IsImageWithinLimits(new[] { 10, 20 }, new[] { 0, 5 }, new[] { 2, 3 }, new[] { 15, 5, 1 }));
            Assert.False(ReportUtils.IsImageWithinLimits(new[] { 10 }, new[] { 0, 5 }, new[] { 0, 1 }, new[] { 15, 5, 1 }));

            var file = Path.Combine(TempDir(), "p.png");
            using (var bmp = new Bitmap(30, 10)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            AppConfig.Heights = new[] { 0, 100 };
            AppConfig.SizeKbRange = new[] { 0, 100 };
            try
            {
                AppConfig.Widths = new[] { 0, 40 };
                Assert.True(ReportUtils.IsImageWithinLimits(file));
                AppConfig.Widths = new[] { 0, 20 };
                Assert.False(ReportUtils.IsImageWithinLimits(file));
                Assert.False(ReportUtils.IsImageWithinLimits(file + ".none"));
            }
            finally
            {
                AppConfig.Widths = AppConfig.Heights = AppConfig.SizeKbRange = new[] { 0, int.MaxValue };
            }
        }

        [Fact]
        public void PercentRoundsToNearest()
        {
            Assert.Equal(33, ReportUtils.GetPercent(1, 3));
            Assert.Equal(67, ReportUtils.GetPercent(2, 3));
            Assert.Equal(0, ReportUtils.GetPercent(0, 3));
            Assert.Equal(0, ReportUtils.GetPercent(3, 0));
        }

        [Fact]
        public void BatchReportListsEachResultAndTheCounts()
        {
            var now = new DateTime(2024, 5, 6, 7, 8, 9);
            var list = new List<Res>
            {
                new Res { SiteUrls = new List<string> { "http://a.com/" }, Dir = "d1", IsSuccess = true, CreateDate = now },
                new Res { SiteUrls = new List<string> { "http://b.com/", "http://c.com/" }, Dir = "d2", IsSuccess = false, Reason = "超时", CreateDate = now },
                new Res { SiteUrls = new List<string> { "http://d.com/" }, Dir = "d3", IsSuccess = true, CreateDate = now },
            };
            var html = ReportUtils.BuildReportText("批量报告", list);
            Assert.Contains("<title>批量报告</title>", html);
            Assert.Equal(4, Regex.Matches(html, "<tr").Count);
            Assert.Single(Regex.Matches(html, "class=\"fail\"").Cast<Match>());
            Assert.Equal(2, Regex.Matches(html, "http://c.com/").Count);
            Assert.Contains("超时", html);
            Assert.Contains("2024/05/06 07:08:09", html);
            Assert.Contains(TextCatalog.Queue + 2 + TextCatalog.Context + 1, html);
            Assert.DoesNotContain("{rows}", html);

            Assert.Equal(StringTable.DecodedText38, ReportUtils.ShowResultMessage("t", new List<Res>()));
            Assert.Equal(StringTable.DecodedText38, ReportUtils.ShowResultMessage("t", list.Skip(1).Take(1).ToList()));
        }

        [Fact]
        public void ReplacementRulesStayInactiveUnlicensedAndApplyInOrder()
        {
            var file = Path.Combine(TempDir(), "rep.txt");
            File.WriteAllText(file, " a | b \r\nno bar\n\n  b|c|ignored\r\n");
            Assert.Equal(new[] { "a | b", "no bar", "b|c|ignored" }, FileTextReader.ReadLines(file));

            Assert.False(GlobalValues.A19);
            ReplacementRules.LoadReplacements(new SpecialTagSet { E1 = file });
            Assert.Null(ReplacementRules.Replacements);
            Assert.Equal("a", ReplacementRules.ApplyReplacements("a"));

            ReplacementRules.Replacements = new List<KeyValue> { new KeyValue { Key = "a", Value = "b" }, new KeyValue { Key = "b", Value = "c" } };
            try { Assert.Equal("cc x", ReplacementRules.ApplyReplacements("ab x")); }
            finally { ReplacementRules.Replacements = null; }
        }

        [Fact]
        public void RegexFilterStaysInactiveUnlicensedAndDeletesMatches()
        {
            RegexFilter.LoadRules(new SpecialTagSet { G1 = "<b>.*?</b>" });
            Assert.Equal("x<b>1</b>", RegexFilter.ApplyRules("x<b>1</b>"));

            SetPrivate<RegexFilter>("Rules", new List<Regex> { new Regex("<B>.*?</b>", ComparerOptions.IgnoreCaseSinglelineOptions), new Regex("x+") });
            try { Assert.Equal("ay", RegexFilter.ApplyRules("a<b>1\n2</b>xxy")); }
            finally { SetPrivate<RegexFilter>("Rules", null); }
        }

        [Fact]
        public void RandomLinksStayInactiveUnlicensedAndGoBeforeTheMarker()
        {
            var file = Path.Combine(TempDir(), "links.txt");
            File.WriteAllText(file, "A|http://a.com/\r\nB|http://b.com/");
            RandomSelector.LoadSelection(new SpecialTagSet { F1 = file, F2 = 1 });
            var page = "<p>x</p>" + TextCache.Text04;
            Assert.Equal(page, RandomSelector.ReplaceWithRandomItems(page));

            var links = new List<string> { "L1", "L2", "L3" };
            SetPrivate<RandomSelector>("Selection", new RandomSelection { A = true, B = links, C = 2 });
            try
            {
                var r = RandomSelector.ReplaceWithRandomItems(page + page);
                var parts = r.Split(new[] { TextCache.Text04 }, StringSplitOptions.None);
                Assert.Equal(3, parts.Length);
                foreach (var part in parts.Take(2))
                {
                    var picked = links.Where(part.Contains).ToList();
                    Assert.Equal(2, picked.Count);
                    Assert.StartsWith("<p>x</p>", part);
                }
            }
            finally { SetPrivate<RandomSelector>("Selection", null); }
        }

        [Fact]
        public void DecoysGoBeforeEachKeywordInTheConfiguredCount()
        {
            var texts = new List<string> { "[1]", "[2]", "[3]", "[4]" };
            TextMasker.MaskConfig = new MaskSettings
            {
                A = true,
                B = new List<KeyValue> { new KeyValue { Key = "kw", Value = "{#" + Guid.NewGuid().ToString("N") + "#}" } },
                C = texts,
                D = 2
            };
            try
            {
                var r = TextMasker.MaskIfEnabled("a kw b kw c");
                Assert.Matches(@"^a (\[\d\]){2}kw b (\[\d\]){2}kw c$", r);
                foreach (Match m in Regex.Matches(r, @"((\[\d\]){2})kw"))
                    Assert.NotEqual(m.Groups[2].Captures[0].Value, m.Groups[2].Captures[1].Value);
                Assert.Equal("no keyword", TextMasker.MaskIfEnabled("no keyword"));
                TextMasker.MaskConfig.A = false;
                Assert.Equal("a kw", TextMasker.MaskIfEnabled("a kw"));
            }
            finally { TextMasker.MaskConfig = null; }

            Assert.Equal(3, ContentCleaner.GetDecoyCount(3));
            Assert.Equal(0, ContentCleaner.GetDecoyCount(6));
            Assert.InRange(ContentCleaner.GetDecoyCount(5), 2, 4);
        }

        [Fact]
        public void InvalidFileNameCharactersAreRemoved()
        {
            Assert.Equal("abc d", DirectoryNamer.StripInvalidChars(" a<b>:c?\"| d\r\n"));
            Assert.Equal("", DirectoryNamer.StripInvalidChars("  "));
            Assert.Equal("abcd", "a b/c:d".ToExcludeInvalidCharacters());
            Assert.Equal("a/bc", "a/b c?".ToExcludeInvalidCharactersDirectory());
        }

        [Fact]
        public void FolderNamesCarryTheKindAndAreNumberedWhenTaken()
        {
            var names = new[] { SiteKind.C, SiteKind.Py, SiteKind.Dn, SiteKind.Df }.Select(k =>
            {
                AppConfig.TaskKind = k;
                return DirectoryNamer.BuildDomainFolderName("www.a:b.com");
            }).ToList();
            AppConfig.TaskKind = default(SiteKind);
            Assert.All(names, n => Assert.EndsWith("_www.ab.com", n));
            Assert.Equal(4, names.Distinct().Count());

            var theme = TempDir();
            AppConfig.SaveDirectory = theme + "/";
            try
            {
                Assert.Equal("site", DirectoryNamer.FindAvailableDirName("site"));
                Directory.CreateDirectory(theme + "\\site");
                Assert.Equal("site_2", DirectoryNamer.FindAvailableDirName("site"));
                Directory.CreateDirectory(theme + "\\site_2");
                Assert.Equal("site_3", DirectoryNamer.FindAvailableDirName("site"));
                RuntimeState.SaveDir = "site_3";
                Assert.Equal(theme + "\\site_3", UrlHelper.GetSaveDirPath());
            }
            finally
            {
                AppConfig.SaveDirectory = null;
                RuntimeState.SaveDir = null;
            }
        }
    }
}

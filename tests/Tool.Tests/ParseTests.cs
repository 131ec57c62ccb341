using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using RestSharp;
using Tool.Common;
using Tool.Models;
using Tool.Parse;
using Xunit;

namespace Tool.Tests
{
    /// <summary>
    /// 页面与样式表中的地址
    /// </summary>
    public class ParseTests
    {
        const string Page = @"<html><head><base href=""http://a.com/base/"">
<link rel=""stylesheet"" href=""css/site.css""><link rel=""preload"" href=""fonts/pre.woff"">
<script src=""js/app.js""></script>
<!--[if lt IE 9]><script src=""js/shiv.js""></script><![endif]-->
<style>.h{background:url(img/h.png)}</style></head><body>
<img src=""img/a.png"" srcset=""img/a-1x.png 1x, img/a-2x.png 2x""><img src=""data:image/png;base64,iVBORw0KGgo="">
<object><embed src=""flash/m.swf""></object><div style=""background-image:url('img/bg.jpg')""></div>
</body></html>";

        static readonly Dictionary<string, string> Sheets = new Dictionary<string, string>
        {
            ["http://a.com/base/css/site.css"] = @"@import url(""../more.css"");
body{background:url(../img/body.png) no-repeat, url(data:image/png;base64,iVBORw0KGgo=)}
@media screen{.m{background-image:url('m.png')}}
@font-face{font-family:f;src:url(f.eot);src:url(f.eot?#iefix) format('embedded-opentype'),url(""f.woff"") format('woff')}",
            ["http://a.com/base/more.css"] = ".x{background:url(x.gif)}"
        };

        static IRestResponse Get(IDbObject item)
        {
            // 同 HttpService.GetStyleSheet: 状态码记到下载项上
            var found = Sheets.TryGetValue(item.ObjectUrl, out var css);
            item.HttpStatusCode = found ? 200 : 404;
            return found
                ? new RestResponse { StatusCode = HttpStatusCode.OK, ContentType = "text/css", Content = css, RawBytes = Encoding.UTF8.GetBytes(css) }
                : new RestResponse { StatusCode = HttpStatusCode.NotFound };
        }

        [Fact]
        public void PageAndItsStylesheetsGiveEveryAddressResolved()
        {
            var dir = Path.Combine(Path.GetTempPath(), "tooltest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "page"));
            File.WriteAllText(Path.Combine(dir, "page", "p1"), Page);
            var oldBase = AppConfig.BaseDirectory;
            AppConfig.BaseDirectory = dir;
            RuntimeState.TempSaveDir = "t";
            RuntimeState.ReadWriteModel = new ReadWriteSettings { InsertBulk = _ => { }, DeleteBulk = _ => { }, InsertBulkError = _ => { } };
            AppConfig.B4 = new List<TagSelector> { new TagSelector { Selector = "img[src]", Attribute = "src" } };
            AppConfig.C1 = new List<TagSelector> { new TagSelector { Selector = "script[src]", Attribute = "src" } };
            try
            {
                var page = new FileRecord { PageGuid = Guid.NewGuid(), ObjectUrl = "http://a.com/x/i.html", ResUrl = "http://a.com/x/i.html", ContentType = "text/html", TempFilePath = "page/", TempFileName = "p1" };
                var model = PageParser.GetPageUrl(page);

                Assert.Equal(new[] { "http://a.com/base/css/site.css", "http://a.com/base/fonts/pre.woff" }, model.A1.Select(p => p.LinkUrl));
                Assert.Equal(new[] { false, true }, model.A1.Select(p => p.IsPreFile));
                Assert.Equal(new[] { "http://a.com/base/js/app.js|1", "http://a.com/base/js/shiv.js|2" }, model.A2.Select(p => p.ScriptUrl + "|" + p.ScriptType));
                Assert.Equal(new[] { "http://a.com/base/img/a.png|False", "http://a.com/base/img/a-1x.png|True", "http://a.com/base/img/a-2x.png|True" },
                    model.A4.Select(p => p.PictureUrl + "|" + p.IsSrcSet));
                Assert.Equal("http://a.com/base/flash/m.swf", model.A6.Single().FlashUrl);
                Assert.Equal(new[] { "http://a.com/base/img/h.png", "http://a.com/base/img/bg.jpg" }, model.A3.Select(p => p.BgImgUrl));

                CssDocumentParser.Next = true;
                CssDocumentParser.GetCssLinkByDocument(ref model, Get, null);

                Assert.Equal(new[] { "http://a.com/base/css/site.css", "http://a.com/base/fonts/pre.woff", "http://a.com/base/more.css" }, model.A9.Select(p => p.ObjectUrl));
                Assert.Equal("../more.css", model.A1.Last().LinkHref);
                Assert.Equal(new[] { "http://a.com/base/img/h.png", "http://a.com/base/img/bg.jpg", "http://a.com/base/img/body.png", "http://a.com/base/css/m.png", "http://a.com/base/x.gif" },
                    model.A3.Select(p => p.BgImgUrl));
                Assert.Equal(new[] { "http://a.com/base/css/f.eot", "http://a.com/base/css/f.eot?", "http://a.com/base/css/f.woff" }, model.A5.Select(p => p.FontUrl));
            }
            finally
            {
                AppConfig.BaseDirectory = oldBase;
                AppConfig.B4 = AppConfig.C1 = null;
            }
        }

        [Fact]
        public void HyperLinksAreKeptByPrefixSiteExclusionAndInclusion()
        {
            const string html = @"<base href=""http://a.com/b/""><a href=""x.html#top"">1</a><a href=""http://other.com/y"">2</a>
<a href=""data:text/html,hi"">3</a><a href=""javascript:void(0)"">4</a><a href=""/admin/z"">5</a><a href=""/shop/w"">6</a><a onclick=""go('/go/q.html')"">7</a>";
            HtmlParseContext Ctx() => new HtmlParseContext { Doc = html.AsHtmlDocument(), Url = "http://a.com/p/i.html", ResUri = new Uri("http://a.com/p/i.html") };
            List<string> Urls(bool allDomains, bool exclude, bool include) => FileParseHelper.GetHyperLinkUrl(allDomains, Ctx(), exclude, include).Select(p => p.PageHyperLinkToUrl).ToList();
            AppConfig.B3 = new List<TagSelector>
            {
                new TagSelector { Selector = "a[href]", Attribute = "href" },
                new TagSelector { Selector = "a[onclick]", Attribute = "onclick", Regex = "/go/[^']+" }
            };
            RuntimeState.Hosts = new List<string> { "a.com" };
            try
            {
                Assert.Equal(new[] { "http://a.com/b/x.html", "http://a.com/admin/z", "http://a.com/shop/w", "http://a.com/go/q.html" }, Urls(false, true, true));
                Assert.True(FileParseHelper.GetHyperLinkUrl(false, Ctx(), false, false).Last().IsReplace);
                Assert.Contains("http://other.com/y", Urls(true, false, false));

                AppConfig.E5 = new List<string> { "/admin/" };
                AppConfig.A2 = new List<string> { "/shop/", "/admin/" };
                Assert.Equal(new[] { "http://a.com/shop/w" }, Urls(false, true, true));
                Assert.Equal(new[] { "http://a.com/admin/z", "http://a.com/shop/w" }, Urls(false, false, true));
                Assert.Equal(4, Urls(false, false, false).Count);
            }
            finally
            {
                AppConfig.E5 = new List<string>();
                AppConfig.A2 = new List<string>();
                AppConfig.B3 = null;
                RuntimeState.Hosts = new List<string>();
            }
        }
    }
}

using System.Text;
using DalsaVel;
using DalsaVel.CssSheet;
using DalsaVel.HtmlSheet;
using RestSharp;
using Xunit;

namespace Tool.Tests
{
    public class CharsetTests
    {
        static RestResponse Response(string contentType, byte[] bytes, string content = null) =>
            new RestResponse { ContentType = contentType, RawBytes = bytes, Content = content ?? Encoding.UTF8.GetString(bytes) };

        [Fact]
        public void CssEncodingFallsBackFromHeaderToBomToCharsetToLinkToPage()
        {
            var bom = new byte[] { 0xFF, 0xFE, 0x41, 0x00 };
            var css = Encoding.ASCII.GetBytes("@charset \"gbk\";a{}");
            var plain = Encoding.ASCII.GetBytes("a{}");

            Assert.Equal("gb2312", Response("text/css; charset=gb2312", bom).GetResponseEncodingForCssSheet("big5", "utf-8").ByteEncoding);
            Assert.Equal("utf-16", Response("text/css", bom).GetResponseEncodingForCssSheet("big5", "utf-8").ByteEncoding);
            Assert.Equal("gbk", Response("text/css", css).GetResponseEncodingForCssSheet("big5", "utf-8").ByteEncoding);
            Assert.Equal("big5", Response("text/css", plain).GetResponseEncodingForCssSheet("big5", "gbk").ByteEncoding);
            Assert.Equal("gbk", Response("text/css", plain).GetResponseEncodingForCssSheet(null, "gbk").ByteEncoding);
            Assert.Equal("utf-8", Response("text/css", plain).GetResponseEncodingForCssSheet(null, null).ByteEncoding);
            Assert.Null(Response("text/css; charset=nonsense", plain).GetResponseEncodingForCssSheet(null, null).HeaderEncoding);
        }

        [Fact]
        public void LinkCharsetIsReadQuotedOrNotAndCssCharsetRuleIsDeleted()
        {
            Assert.Equal("gbk", "<link rel=\"stylesheet\" charset = \"gbk\" href=\"a.css\">".GetEncodingByLinkCharset());
            Assert.Equal("big5", "<link href=a.css charset=big5>".GetEncodingByLinkCharset());
            Assert.Null("<link href=\"a.css\">".GetEncodingByLinkCharset());
            Assert.Equal("a{}", "@charset \"utf-8\";a{}".DeleteCssSheetCharset());
        }

        [Fact]
        public void PageMetaIsReadInBothHtmlForms()
        {
            Assert.Equal("gbk", "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=GBK\">".GetEncodingByHtml());
            Assert.Equal("big5", "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=big5\">".GetEncodingByHtml());
            Assert.Equal("big5", "<meta charset = 'big5'>".GetEncodingByHtml());
            Assert.Equal("big5", "<meta charset=big5/>".GetEncodingByHtml());
            Assert.Null("<meta name=\"x\" content=\"y\">".GetEncodingByHtml());
        }

        [Fact]
        public void CharsetMetaIsRewrittenOrAddedInTheHead()
        {
            Assert.Equal("<head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head>",
                "<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>".ReplaceHtmlCharsetEncoding("gbk"));
            Assert.Equal("<head><meta charset=\"gbk\"></head>", "<head><meta charset=\"utf-8\"></head>".ReplaceHtmlCharsetEncoding("gbk"));
            Assert.Equal("<head>\r\n    <meta charset=\"gbk\"></head>", "<head></head>".ReplaceHtmlCharsetEncoding("gbk"));
        }

        [Fact]
        public void PageEncodingTakesHeaderThenBomThenMetaThenGuesses()
        {
            var meta = Encoding.ASCII.GetBytes("<meta charset=\"big5\">");
            Assert.Equal("gb2312", Response("text/html; charset=gb2312", meta).GetResponseEncodingThenGuess());
            Assert.Equal("utf-8", Response("text/html", new byte[] { 0xEF, 0xBB, 0xBF, 0x41 }).GetResponseEncoding().ByteEncoding);
            Assert.Equal("big5", Response("text/html", meta).GetResponseEncodingThenGuess());
            Assert.Equal("gbk", Response("text/css", Encoding.ASCII.GetBytes("@charset \"gbk\";a{}")).GetResponseEncoding().ByteEncoding);
            Assert.Equal("utf-8", Response("text/html", Encoding.UTF8.GetBytes("<p>中文</p>")).GetResponseEncodingThenGuess());
            Assert.Equal("gbk", Response("text/html", new byte[] { 0xD6, 0xD0, 0xCE, 0xC4 }, "?").GetResponseEncodingThenGuess());
        }

        [Fact]
        public void FileTypeAndExtensionComeFromContentType()
        {
            Assert.Equal(FileTypeEnum.Html, Response("text/html; charset=utf-8", new byte[0]).GetFileType());
            Assert.Equal(FileTypeEnum.Css, Response("text/css", new byte[0]).GetFileType());
            Assert.Equal(FileTypeEnum.Image, Response("image/png", new byte[0]).GetFileType());
            Assert.Equal(FileTypeEnum.Other, Response("application/zip", new byte[0]).GetFileType());
            Assert.Equal(".jpg", Response("image/jpeg", new byte[0]).GetExtensionName());
            Assert.Equal(".png", Response("image/png", new byte[0]).GetExtensionName());
            Assert.Null(Response("application/zip", new byte[0]).GetExtensionName());
        }
    }
}

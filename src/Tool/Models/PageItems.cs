using System;
using HtmlAgilityPack;

namespace Tool.Models
{
    /// <summary>
    /// 页面中的超链接 (a 标签等)
    /// </summary>
    internal class HyperLinkItem
    {
        public Guid PageHyperLinkGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        /// <summary>
        /// 页面中写的地址
        /// </summary>
        public string PageHyperLink { get; set; }
        /// <summary>
        /// 补全后的地址
        /// </summary>
        public string PageHyperLinkToUrl { get; set; }
        public DateTime CreateDate { get; set; }
        public HtmlAttribute HtmlAttribute { get; set; }
        public bool IsReplace { get; set; }
        public int Depth { get; set; }
    }

    /// <summary>
    /// link 标签与 @import 的样式地址
    /// </summary>
    internal class LinkItem
    {
        public Guid LinkGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string LinkHref { get; set; }
        public string LinkUrl { get; set; }
        public DateTime CreateDate { get; set; }
        public HtmlAttribute HtmlAttribute { get; set; }
        /// <summary>
        /// 注释中的 link (LinkType 2)
        /// </summary>
        public HtmlNode HtmlNode { get; set; }
        /// <summary>
        /// 1 属性, 2 注释
        /// </summary>
        public int LinkType { get; set; }
        public bool IsPreFile { get; set; }
    }

    /// <summary>
    /// 脚本地址
    /// </summary>
    internal class ScriptItem
    {
        public Guid ScriptGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string ScriptHref { get; set; }
        public string ScriptUrl { get; set; }
        public DateTime CreateDate { get; set; }
        public HtmlAttribute HtmlAttribute { get; set; }
        public HtmlNode HtmlNode { get; set; }
        /// <summary>
        /// 1 src, 2 注释
        /// </summary>
        public int ScriptType { get; set; }
        public bool IsReplace { get; set; }
    }

    /// <summary>
    /// 图片地址 (src 与 srcset)
    /// </summary>
    internal class PictureItem
    {
        public Guid PictureGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string PictureHref { get; set; }
        public string PictureUrl { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsSrcSet { get; set; }
        public HtmlAttribute HtmlAttribute { get; set; }
        public bool IsReplace { get; set; }
    }

    /// <summary>
    /// flash 地址
    /// </summary>
    internal class FlashItem
    {
        public Guid FlashGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string FlashHref { get; set; }
        public string FlashUrl { get; set; }
        public DateTime CreateDate { get; set; }
        public HtmlAttribute HtmlAttribute { get; set; }
    }

    /// <summary>
    /// 样式中的背景图片 url()
    /// </summary>
    internal class BgImgItem
    {
        public Guid BgImgGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string BgImgHref { get; set; }
        public string BgImgUrl { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// 样式中的字体 (@font-face src)
    /// </summary>
    internal class FontItem
    {
        public Guid FontGuid { get; set; }
        public Guid PageGuid { get; set; }
        public string PageUrl { get; set; }
        public string FontHref { get; set; }
        public string FontUrl { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

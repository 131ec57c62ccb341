using System;
using ExCSS;
using HtmlAgilityPack;

namespace Tool.Models
{
    /// <summary>
    /// 解析一个页面时的文档与地址
    /// </summary>
    internal class HtmlParseContext
    {
        public HtmlDocument Doc { get; set; }
        public Guid Guid { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// 请求的地址
        /// </summary>
        public Uri ResUri { get; set; }
        /// <summary>
        /// base 标签的地址
        /// </summary>
        public Uri BaseUrl { get; set; }
    }

    /// <summary>
    /// 解析一个样式表时的文档与地址
    /// </summary>
    internal class CssParseContext
    {
        public StyleSheet Doc { get; set; }
        public Guid Guid { get; set; }
        public string Url { get; set; }
        public Uri Uri { get; set; }
    }

    /// <summary>
    /// 选择器: 节点, 取值的属性, 截取的正则
    /// </summary>
    internal class TagSelector
    {
        public string Selector { get; set; }
        public string Attribute { get; set; }
        public string Regex { get; set; }
    }
}

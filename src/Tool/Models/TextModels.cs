using System;
using System.Collections.Generic;

namespace Tool.Models
{
    internal class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// 简繁对照的一个字：A 简体，B 繁体
    /// </summary>
    internal class CharMapEntry
    {
        public char A { get; set; }
        public char B { get; set; }
    }

    /// <summary>
    /// 转换中的一个字
    /// </summary>
    internal class ConversionChar
    {
        public char Value { get; set; }
    }

    /// <summary>
    /// 页面中要翻译的一段文字
    /// </summary>
    internal class TextItem
    {
        /// <summary>
        /// 页面中被替换的原片段
        /// </summary>
        public string RepText { get; set; }
        public string OriginalText { get; set; }
        /// <summary>
        /// 解码后送去翻译的文字
        /// </summary>
        public string DealText { get; set; }
        public string TranText { get; set; }
        public bool IsTran { get; set; }
    }

    /// <summary>
    /// 翻译时暂时换成占位符的标签
    /// </summary>
    internal class TagMapping
    {
        public string Id { get; set; }
        public string Tag { get; set; }
    }

    /// <summary>
    /// 要翻译的 meta：原标签、content 值、content 换成 {0} 的标签
    /// </summary>
    internal class MetaTranslation
    {
        public string Meta { get; set; }
        public string Cv { get; set; }
        public string TranMeta { get; set; }
    }

    /// <summary>
    /// 占位符 B 最后换回地址 A
    /// </summary>
    internal class LinkPlaceholder
    {
        public string A { get; set; }
        public string B { get; set; }
    }

    /// <summary>
    /// 样式或页面中要改写的一个地址
    /// </summary>
    internal class LinkRewrite
    {
        internal LinkRewrite(string oldHref, string newHref, Guid objId, ResourceType kind)
        {
            OldHref = oldHref;
            NewHref = newHref;
            ObjId = objId;
            Kind = kind;
        }

        public string OldHref { get; set; }
        public string NewHref { get; set; }
        public Guid ObjId { get; set; }
        public ResourceType Kind { get; set; }
    }

    /// <summary>
    /// 改写后的内容与待换回的占位符
    /// </summary>
    internal class HtmlWithLinks
    {
        public string Html { get; set; }
        public List<LinkPlaceholder> Mums { get; set; }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace Tool.Models
{
    /// <summary>
    /// 一次下载的设置（由 SiteCrawler.GetSetting 生成，ConcurrencyHandler.ApplySetting 读取）
    /// </summary>
    internal class DownloadSetting
    {
        /// <summary>网址</summary>
        public List<string> A1 { get; set; } = new List<string>();
        /// <summary>域名</summary>
        public string A2 { get; set; }
        /// <summary>排除网址</summary>
        public string A3 { get; set; }
        /// <summary>编码</summary>
        public string A4 { get; set; }
        /// <summary>Cookie</summary>
        public string A5 { get; set; }
        /// <summary>UserAgent</summary>
        public string A6 { get; set; }
        /// <summary>保留站外链接</summary>
        public bool A7 { get; set; }
        /// <summary>深度</summary>
        public int A9 { get; set; }
        /// <summary>包含网址</summary>
        public string A10 { get; set; }
        /// <summary>页数</summary>
        public int A11 { get; set; }
        /// <summary>超链接、图片、脚本的选择器（特殊标签加在其后）</summary>
        public List<TagSelector> A12 { get; set; } = Tags("a[href]", "area[href]", "iframe[src]", "frame[src]");
        public List<TagSelector> A13 { get; set; } = Tags("img[src]", "input[src]");
        public List<TagSelector> A15 { get; set; } = Tags("script[src]");
        /// <summary>保存到static目录</summary>
        public bool A16 { get; set; }
        /// <summary>保存到根目录</summary>
        public bool A17 { get; set; }
        /// <summary>保存目录</summary>
        public string A19 { get; set; }
        /// <summary>下载附件</summary>
        public bool A29 { get; set; }
        /// <summary>任务类型</summary>
        public SiteKind A30 { get; set; }
        /// <summary>超时（秒）</summary>
        public int A31 { get; set; }
        /// <summary>逐个下载，间隔 A33 毫秒</summary>
        public bool A32 { get; set; }
        public int A33 { get; set; }
        /// <summary>分批方式</summary>
        public string A34 { get; set; }
        /// <summary>图片宽、高、大小的范围</summary>
        public int A36 { get; set; }
        public int A37 { get; set; }
        public int A38 { get; set; }
        public int A39 { get; set; }
        public int A40 { get; set; }
        public int A41 { get; set; }
        /// <summary>下载背景图片</summary>
        public bool A42 { get; set; }

        private static List<TagSelector> Tags(params string[] selectors)
        {
            return selectors.Select(p => new TagSelector { Selector = p, Attribute = p.Substring(p.IndexOf('[') + 1).TrimEnd(']'), Regex = "" }).ToList();
        }
    }
}

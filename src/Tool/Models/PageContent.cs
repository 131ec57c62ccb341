using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 页面与样式表中找到的全部地址
    /// </summary>
    internal class PageContent
    {
        public List<LinkItem> A1 { get; set; } = new List<LinkItem>();
        public List<ScriptItem> A2 { get; set; } = new List<ScriptItem>();
        public List<BgImgItem> A3 { get; set; } = new List<BgImgItem>();
        public List<PictureItem> A4 { get; set; } = new List<PictureItem>();
        public List<FontItem> A5 { get; set; } = new List<FontItem>();
        public List<FlashItem> A6 { get; set; } = new List<FlashItem>();
        public List<FileRecord> A8 { get; set; } = new List<FileRecord>();
        public List<LinkUrlRecord> A9 { get; set; } = new List<LinkUrlRecord>();
        public List<LinkUrlTagRecord> A10 { get; set; } = new List<LinkUrlTagRecord>();
        public List<PictureModel> A11 { get; set; } = new List<PictureModel>();
        public List<BgImgModel> A12 { get; set; } = new List<BgImgModel>();
        public List<FontModel> A13 { get; set; } = new List<FontModel>();
        public List<FlashModel> A14 { get; set; } = new List<FlashModel>();
        public List<FileModel> A15 { get; set; } = new List<FileModel>();
    }
}

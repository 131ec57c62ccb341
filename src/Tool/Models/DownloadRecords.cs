using System;
using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 页面文件
    /// </summary>
    internal class FileRecord : StoredObject
    {
        public Guid PageGuid { get; set; }
        public override Guid Guid => PageGuid;
        /// <summary>
        /// 页面中找到的超链接
        /// </summary>
        public List<HyperLinkItem> PageHyperLinks { get; set; } = new List<HyperLinkItem>();
    }

    /// <summary>
    /// 样式文件 (link 与 @import)
    /// </summary>
    internal class LinkUrlRecord : StoredObject
    {
        public Guid LinkUrlGuid { get; set; }
        public override Guid Guid => LinkUrlGuid;
    }

    /// <summary>
    /// 脚本文件
    /// </summary>
    internal class LinkUrlTagRecord : StoredObject
    {
        public Guid ScriptUrlGuid { get; set; }
        public override Guid Guid => ScriptUrlGuid;
    }

    /// <summary>
    /// 图片文件
    /// </summary>
    internal class PictureModel : StoredObject
    {
        public Guid PictureUrlGuid { get; set; }
        public override Guid Guid => PictureUrlGuid;
    }

    /// <summary>
    /// 背景图片文件
    /// </summary>
    internal class BgImgModel : StoredObject
    {
        public Guid BgImgUrlGuid { get; set; }
        public override Guid Guid => BgImgUrlGuid;
    }

    /// <summary>
    /// 字体文件
    /// </summary>
    internal class FontModel : StoredObject
    {
        public Guid FontUrlGuid { get; set; }
        public override Guid Guid => FontUrlGuid;
    }

    /// <summary>
    /// flash 文件
    /// </summary>
    internal class FlashModel : StoredObject
    {
        public Guid FlashUrlGuid { get; set; }
        public override Guid Guid => FlashUrlGuid;
    }

    /// <summary>
    /// 其他类型文件 (附件)
    /// </summary>
    internal class FileModel : StoredObject
    {
        public Guid FileUrlGuid { get; set; }
        public override Guid Guid => FileUrlGuid;
    }
}

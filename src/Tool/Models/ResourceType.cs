namespace Tool.Models
{
    /// <summary>
    /// 资源类型（值存入记录的 TypeEnum）；同值的成员是同一类型的不同名字
    /// </summary>
    internal enum ResourceType
    {
        Page = 1,
        Css = 2,
        Script = 3,
        Picture = 4,
        BgImg = 5,
        Font = 6,
        Flash = 7,
        File = 8,

        Html = Page,
        Style = Css,
        Img = Picture,
        Media = BgImg,
        Video = Flash,
        Other = File,

        a = Page,
        b = Css,
        c = Script,
        d = Picture,
        e = BgImg,
        f = Font,
        g = Flash,
        h = File,

        // 下载引擎用的名字
        AsBackups = Page,
        页面文件 = Page,
        链接文件 = Css,
        导入样式文件 = Css,
        脚本文件 = Script,
        图片文件 = Picture,
        背景图片文件 = BgImg,
        字体文件 = Font,
        Flash动画文件 = Flash,
        其他类型文件 = File
    }
}

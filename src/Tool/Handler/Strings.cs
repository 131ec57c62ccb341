namespace Tool.Handler
{
    /// <summary>
    /// 生成路径、分析链接时的提示文字
    /// </summary>
    internal static class Messages
    {
        internal const string AnalysingLinks = "开始分析页面链接";
        internal const string AnalysingPage = "分析页面";
        internal const string PagePathsDone = "页面路径已生成";
        internal const string CssPathsDone = "样式路径已生成";
        internal const string ScriptPathsDone = "脚本路径已生成";
        internal const string PicturePathsDone = "图片路径已生成";
        internal const string BgImgPathsDone = "背景图片路径已生成";
        internal const string FontPathsDone = "字体路径已生成";
        internal const string FlashPathsDone = "Flash路径已生成";
        internal const string FilePathsDone = "文件路径已生成";
        internal const string ComputingMd5 = "计算MD5 ";
        internal const string Downloading = "下载中：";
    }

    /// <summary>
    /// 下载页面时的提示文字与取值
    /// </summary>
    internal static class Messages2
    {
        internal const string DownloadingPages = "开始下载页面";
        internal const string PagesDownloaded = "页面下载完成";
        internal const string Downloaded = "已下载：";
        internal const string RoundDone = "本轮下载完成";
        /// <summary>页面超链接缓存的子目录</summary>
        internal const string LinksDir = "/links/";
        /// <summary>附件的 ContentType</summary>
        internal const string OctetStreamType = "application/octet-stream";
        /// <summary>按扩展名判断为页面的 ContentType</summary>
        internal const string HtmlType = "text/html";
        internal const string CollectingLinks = "汇总超链接";
        internal const string FilteringSiteLinks = "筛选本域链接";
        internal const string FilteringNewLinks = "筛选未入队链接";
        internal const string DroppingFailedLinks = "排除下载失败的链接";
    }

    /// <summary>
    /// 入库步骤的提示文字
    /// </summary>
    internal static class StepMessages
    {
        internal const string CountingQueue = "计算入队数量";
        internal const string ClearingLinks = "清除超链接";
        internal const string RecordingDownloads = "记录已下载数据";
        internal const string SavingRecords = "保存下载记录";
        internal const string SavingFailures = "保存失败记录";
    }

    /// <summary>
    /// 提示文字与免费版的数值（数值须能 int.Parse）
    /// </summary>
    internal static class Constants
    {
        internal const string StartFetching = "开始获取";
        internal const string StartDownloading = "开始下载";
        internal const string StartGenerating = "开始生成";
        internal const string PathWord = "路径";
        /// <summary>图片宽高、大小的下限</summary>
        internal const string Ql = "0";
        /// <summary>图片宽高的上限（px）</summary>
        internal const string Aw = "1000";
        /// <summary>图片大小的上限（KB）</summary>
        internal const string Jc = "200";
        /// <summary>免费版页数：Xr 至 Yc×2 之间随机</summary>
        internal const string Xr = "300";
        internal const string Yc = "250";
        /// <summary>图片的 ContentType</summary>
        internal const string ImageType = "image";
        /// <summary>按附件处理的 ContentType 片段</summary>
        internal const string OctetStream = "octet-stream";
        internal const string ForceDownload = "force-download";
    }

    /// <summary>
    /// 资源类型名与取值
    /// </summary>
    internal static class AppConstants
    {
        /// <summary>页面的 ContentType（须含 text/html）</summary>
        internal const string HtmlContentType = "text/html";
        /// <summary>预加载链接的选择器与属性</summary>
        internal const string PreloadLinkSelector = "link[rel]";
        internal const string RelAttribute = "rel";
        internal const string Generating = "生成";
        internal const string ScriptName = "脚本";
        internal const string PictureName = "图片";
        internal const string BgImgName = "背景图片";
        internal const string FontName = "字体";
        internal const string FlashName = "Flash";
        internal const string FileName = "文件";
    }

    /// <summary>
    /// 编码选项与每站临时目录下的文件
    /// </summary>
    internal static class SiteFiles
    {
        internal const string SameAsSite = "与原站一致";
        /// <summary>超链接缓存目录（同 Messages2.LinksDir）</summary>
        internal const string LinkCacheDir = Messages2.LinksDir;
        /// <summary>每次下载重建的两个库：页面队列（FileDataAccess）与链接（DataRepository）</summary>
        internal const string FileDbName = "/file.db";
        internal const string DataDbName = "/data.db";
    }

    internal static class InitMessages
    {
        internal const string Initializing = "正在初始化";
    }

    /// <summary>
    /// 查找插入的占位符前后缀
    /// </summary>
    internal static class PlaceholderMarks
    {
        internal const string Start = "{#";
        internal const string End = "#}";
    }

    /// <summary>
    /// 注册码存储用的位置表（'|' 分隔的整数）
    /// </summary>
    internal static class Xf
    {
        internal const string Ge = "0|0|4|8|0|0|0|0|8";
        internal const string Id = "0|0|0|100000|0|0|999999";
    }

    internal static class Gs
    {
        internal static readonly string[] GetGs = { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
    }

    /// <summary>
    /// 授权库的文件名与集合名
    /// </summary>
    internal static class CollectionNames
    {
        internal static string A1() => "seed.db";
        internal static string A2() => "keys.db";
        internal static string A3() => "seed";
        internal static string A4() => "keys";
    }

    /// <summary>
    /// 链接的替换值
    /// </summary>
    internal static class FunctionFactory
    {
        /// <summary>保留的站外链接</summary>
        internal static string A1() => "javascript:window.open";
        /// <summary>未下载链接填充【javascript:;】</summary>
        internal static string A2() => "javascript:;";
        /// <summary>校验不通过时的填充</summary>
        internal static string A3() => "javascript:;";
    }
}

namespace Tool.Common
{
    /// <summary>
    /// 扩展名与生成路径的提示文字
    /// </summary>
    internal static class ImageExtensions
    {
        internal const string Uy = ".css";
        internal const string Nq = ".js";
        internal const string Ey = ".jpg";
        internal const string Ce = ".swf";
        internal const string Rd = "文件";
        internal const string Hj = "检查";
        internal const string Ds = "重名";
        internal const string Bn = "处理";
        internal const string Qw = "设置";
        internal const string Na = "扩展名";
    }

    internal static class Fns
    {
        /// <summary>默认首页文件名</summary>
        internal const string Idn = "index.html";
    }
}

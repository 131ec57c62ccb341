using Tool.Common;

namespace Tool.MainForm
{
    /// <summary>
    /// 按钮与结果文字
    /// </summary>
    internal static class StringLiterals
    {
        internal const string StartDownload = "开始下载";
        internal const string StopDownload = "停止下载";
        internal const string SameAsSite = Tool.Handler.SiteFiles.SameAsSite;
        /// <summary>未注册时固定的 深度|最多页面</summary>
        internal const string Nk = "3|500";
        internal const string DoneAndSavedAt = "下载完成|保存位置：";
    }

    /// <summary>
    /// 提示窗文字与默认值
    /// </summary>
    internal static class Alerts
    {
        internal const string CustomUserAgent = "自定义UserAgent";
        internal const string Ql = Tool.Handler.Constants.Ql;
        internal const string Aw = Tool.Handler.Constants.Aw;
        internal const string Jc = Tool.Handler.Constants.Jc;
        internal const string ChooseSaveDir = "请选择保存地址";
        internal const string SaveDirNotCreated = "保存地址无法创建，请重新选择";
        internal const string DownloadFailedSeeLog = "下载失败，详情请查看日志";
        internal const string SelectSaveDir = "选择保存地址";
        internal const string Tg = "注册后可自定义图片的宽度、高度和大小";
        internal const string Wx = "未注册版本只下载第一个网站";
        internal const string Saved = "保存成功";
        internal const string EnterTagName = "请输入标签名";
        internal const string BadTagName = "标签名格式不正确：";
        internal const string EnterTagAttribute = "请输入标签属性";
        internal const string BadTagAttribute = "标签属性格式不正确：";
        internal const string NoUrl = "请输入网址";
        internal const string BadUrl = "网址格式不正确（须以http://或https://开头）：";
    }

    /// <summary>
    /// 结果标题、失败原因与选项页提示
    /// </summary>
    internal static class Hints
    {
        internal const string DownloadFailed = "下载失败";
        internal const string DownloadError = "下载出错";
        internal const string SiteBatchResult = "整站批量下载结果";
        internal const string PageBatchResult = "网页批量下载结果";
        internal const string SelectTxtFile = "选择txt文件";
        internal const string TxtFileFilter = "文本文件(*.txt)|*.txt";
        internal const string FileMissing = "所选文件不存在";
        internal const string BadTagLines = "格式不正确，每行一个，格式为 标签名:属性";
        internal const string HyperlinkTagsHint = "超链接标签，每行一个，例如 a:data-href";
        internal const string ImageTagsHint = "图片标签，每行一个，例如 img:data-src";
        internal const string ScriptTagsHint = "脚本标签，每行一个，例如 script:data-src";
        internal const string Tip = "设置保存后，对之后开始的下载生效";
    }

    /// <summary>
    /// 设置页的悬停提示与保存键
    /// </summary>
    internal static class SharedConfig
    {
        internal const string IncludeUrlTip = "按网址中包含的文字匹配，留空表示不限";
        internal const string CookieTip = "需要登录才能访问的网站请填写Cookie，可从浏览器中获取";
        internal const string BrowserTip = "选择模拟的浏览器";
        internal const string UserAgentTip = "请求时发送的UserAgent";
        internal const string EncodingTip = "保存网页时使用的编码，与原站一致则不转换";
        internal const string Ir = "从首页起向下抓取的链接层数";
        internal const string Vc = "未注册版本最大深度固定，注册后可修改";
        internal const string Ms = "最多下载的页面数";
        internal const string Nm = "未注册版本最多页面固定，注册后可修改";
        internal const string Vj = "未注册版本只下载前两个网址";
        /// <summary>默认下载超时（秒），须是超时下拉框中的一项</summary>
        internal const string DefaultTimeout = "30";
        /// <summary>网页批量下载的设置保存键</summary>
        internal const string PageBatchKey = "page_batch";
    }

    /// <summary>
    /// 下拉框的项目与提示
    /// </summary>
    internal static class ComboBoxStrings
    {
        /// <summary>下载策略的第一项：并发下载，不暂停</summary>
        internal const string Concurrent = "并发下载";
        /// <summary>从“延迟N秒”中取出 N</summary>
        internal const string SecondsPattern = @"\d+";
        internal const string TimeoutTip = "单个文件的下载超时（秒）";
        internal const string AttachmentsTip = "同时下载超链接指向的附件（如zip、pdf、doc）";
        internal const string KeepOutsideLinksTip = "勾选：站外超链接保持原网址";
        internal const string DropOutsideLinksTip = "不勾选：站外超链接不保留";
        internal const string PageStructureTip = "与原站一致：页面按原网址路径保存；保存到根目录：页面都保存在根目录";
        internal const string FileStructureTip = "与原站一致：文件按原网址路径保存;保存到static目录：样式、脚本、图片等保存到static下的目录";
        internal const string StrategyTip = "并发下载最快；逐个下载时每个文件下载后暂停所选秒数，可减少被网站拦截";
    }

    /// <summary>
    /// 运行程序页与选项窗的文字
    /// </summary>
    internal static class RunProgramTexts
    {
        internal const string ProgramMissing = "运行程序不存在";
        internal const string SelectProgram = "选择运行程序";
        internal const string ProgramFilter = "程序(*.exe;*.bat)|*.exe;*.bat";
        internal const string DefaultsRestored = "已恢复默认设置";
    }

    /// <summary>
    /// 批量下载页的文字与保存键
    /// </summary>
    internal static class FolderNames
    {
        /// <summary>整站批量下载的设置保存键</summary>
        internal const string SiteBatchKey = "site_batch";
        internal const string SelectSaveDir = "选择保存地址";
        internal const string CustomUserAgent = Alerts.CustomUserAgent;
        internal const string Pp = "注册后可批量下载多个网站";
        internal const string BatchPlanTip = "全部一批：所有网址保存到同一目录|按域名分批：同一域名的网址保存到同一目录|逐个分批：每个网址单独保存";
        internal const string HomePageNameTip = "首页的文件名";
        internal const string Cl = "授权已失效";
        internal const string St = "授权不含批量下载，只下载第一个网站";
    }

    /// <summary>
    /// 日志文字
    /// </summary>
    internal static class LogMessages
    {
        internal const string Pg = "授权已失效";
        internal const string Wt = "授权已失效";
        internal const string Gc = "授权校验失败";
        internal const string Hg = "授权校验失败";
        internal const string Wb = "下载出错";
    }

    /// <summary>
    /// 特殊标签的标签名与属性（两者以冒号相连即整条的格式）
    /// </summary>
    internal static class TagPatterns
    {
        internal const string TagNamePattern = @"^[a-z][a-z0-9]*(?=:|$)";
        internal const string AttributePattern = @"(?<=^|:)[a-z_][a-z0-9_\-]*$";
    }

    /// <summary>
    /// 网页批量下载的分批方案（与 PathConstants 同值）
    /// </summary>
    internal static class BatchPlans
    {
        internal static readonly string Bat0 = PathConstants.FirstPath;
        internal static readonly string Bat1 = PathConstants.SecondPath;
        internal static readonly string Bat2 = PathConstants.ThirdPath;
    }
}

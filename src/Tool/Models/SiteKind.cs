namespace Tool.Models
{
    /// <summary>
    /// 任务类型。各部分对同一类型用了不同的名字，同值的成员是同一类型：
    /// 1 整站下载，2 网页批量下载，3 整站批量下载，4 整站图片下载
    /// </summary>
    internal enum SiteKind
    {
        Download = 1,
        Setting = 1,
        C = 1,

        DownloadKeepNameAndReplace = 2,
        ChildArchiveDownload = 2,
        Batch = 2,
        Py = 2,

        Downloadkqi = 3,
        ArchiveDownload = 3,
        SiteBatch = 3,
        Dn = 3,

        ZipJpg = 4,
        J8 = 4,
        File = 4,
        CustomInterface = 4,
        A = 4,
        Df = 4,

        F = 5
    }
}

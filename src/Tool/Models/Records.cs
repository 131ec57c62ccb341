using System;
using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 有 _id 的存储记录
    /// </summary>
    internal interface IDb
    {
        int _id { get; }
    }

    /// <summary>
    /// 要下载的一个资源（页面、样式、脚本、图片……）
    /// </summary>
    internal interface IDbObject
    {
        Guid Guid { get; }
        string ObjectUrl { get; }
        string ContentType { get; set; }
        int FileCustomType { get; set; }
        string FileExtensionName { get; set; }
        string FileName { get; set; }
        string FilePath { get; set; }
        int HttpStatusCode { get; set; }
        bool IsDown { get; set; }
        string ResUrl { get; set; }
        string TempFileName { get; set; }
        string TempFilePath { get; set; }
        int Depth { get; }
        string Md5Value { get; set; }
    }

    /// <summary>
    /// 下载记录的公共部分：各类记录只给出自己的 Guid
    /// </summary>
    internal abstract class StoredObject : IDbObject, IDb
    {
        public int _id { get; set; }
        public abstract Guid Guid { get; }
        public string ObjectUrl { get; set; }
        /// <summary>
        /// 所在页面
        /// </summary>
        public string PageUrl { get; set; }
        public string ContentType { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 页面层级（起始页为 1）
        /// </summary>
        public int Depth { get; set; }
        public int FileCustomType { get; set; }
        public string FileExtensionName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public int HttpStatusCode { get; set; }
        public bool IsDown { get; set; }
        public string Md5Value { get; set; }
        /// <summary>
        /// 跳转后的实际地址
        /// </summary>
        public string ResUrl { get; set; }
        public string TempFileName { get; set; }
        public string TempFilePath { get; set; }
    }

    /// <summary>
    /// 已下载到临时目录的文件
    /// </summary>
    internal class TempFileRecord
    {
        public int _id { get; set; }
        public int TypeEnum { get; set; }
        public string Url { get; set; }
        public string TempPathName { get; set; }
        public string TempFileName { get; set; }
        public string ContentType { get; set; }
        public DateTime CreateDate { get; set; }
        public int FileCustomType { get; set; }
        public string FileExtensionName { get; set; }
        public string ResUrl { get; set; }
    }

    /// <summary>
    /// 下载失败的网址
    /// </summary>
    internal class ErrorUrlRecord
    {
        public int _id { get; set; }
        public int TypeEnum { get; set; }
        public string Url { get; set; }
        public string ContentType { get; set; }
        public int HttpStatusCode { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// 一次批量下载的结果
    /// </summary>
    internal class Res
    {
        public List<string> SiteUrls { get; set; }
        public string Dir { get; set; }
        public bool IsSuccess { get; set; }
        public string Reason { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// 一批网址
    /// </summary>
    internal class UrlBatch
    {
        public List<string> Bu { get; set; }
    }

    /// <summary>
    /// 进度消息
    /// </summary>
    internal class StatusMessage
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// 授权列表中的一项（GlobalValues.A9）
    /// </summary>
    internal class ItemRecord
    {
        public Guid Id { get; set; }
        public string A { get; set; }
        public string B { get; set; }
    }

    /// <summary>
    /// 授权令牌中的机器码、到期时间（Ticks）与站点数
    /// </summary>
    internal class LicenseClaims
    {
        public string McId { get; set; }
        public long End { get; set; }
        public int Smt { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 系统设置（选项对话框保存的一份）
    /// </summary>
    internal class SpecialTagSet
    {
        /// <summary>
        /// 查找替换：每行“被替换关键词|替换后关键词”的 txt 文件
        /// </summary>
        public string E1 { get; set; }
        /// <summary>
        /// 插入链接：每行“文字|网址”的 txt 文件、每处插入个数、是否加属性
        /// </summary>
        public string F1 { get; set; }
        public int F2 { get; set; }
        public bool F3 { get; set; }
        /// <summary>
        /// 删除代码：正则，一行一条（CRLF 分隔）
        /// </summary>
        public string G1 { get; set; }
        /// <summary>
        /// 网址区分大小写
        /// </summary>
        public bool IsAnalyseCaseSensitive { get; set; }
        /// <summary>
        /// 使用根目录绝对路径，不用相对路径
        /// </summary>
        public bool IsOld { get; set; }
        /// <summary>
        /// 读取页面时解码实体（排除 TextCatalog.Quota 中的）
        /// </summary>
        public bool IsMaskExcludedTerms { get; set; }
        /// <summary>
        /// 系统设置：未下载链接的填充（SetNl 0 javascript:; / 1 “/” / 2 不变）、首页改名为 index
        /// </summary>
        public int A9 { get; set; }
        public bool B3 { get; set; }
        /// <summary>
        /// 特殊标签
        /// </summary>
        public List<SpecialTag> C1 { get; set; }
        /// <summary>
        /// 查找插入：关键词 txt、插入内容 txt、每处个数（SetNum，5 为 2-4 个）
        /// </summary>
        public string D1 { get; set; }
        public string D2 { get; set; }
        public int D3 { get; set; }
        /// <summary>
        /// 删除代码：删除统计广告代码、删除注释
        /// </summary>
        public bool G2 { get; set; }
        public bool G3 { get; set; }
        /// <summary>
        /// 简繁互译方式（SetFc 0..4）、英中翻译版本（SetFy 0..3）
        /// </summary>
        public int H1 { get; set; }
        public int H2 { get; set; }
        /// <summary>
        /// 执行完毕后运行的程序
        /// </summary>
        public string I1 { get; set; }
        /// <summary>
        /// 排除文件：图片下载方式（SetImg 0..3）、不下载的文件（每行一个扩展名或网址片段）
        /// </summary>
        public int J1 { get; set; }
        public string J2 { get; set; }
    }

    /// <summary>
    /// 特殊标签：C2 为种类（TagKind.I 链接 / O 图片 / P 脚本），C3 为“标签:属性”
    /// </summary>
    internal class SpecialTag
    {
        public Guid C1 { get; set; }
        public int C2 { get; set; }
        public string C3 { get; set; }
    }

    /// <summary>
    /// 当前站点的请求设置
    /// </summary>
    internal class RequestSettings
    {
        /// <summary>
        /// 保存页面用的编码及其名称、网页原来的编码
        /// </summary>
        public System.Text.Encoding FileEncoding { get; set; } = new System.Text.UTF8Encoding(false);
        public string FileEncodingName { get; set; }
        public string ByteEncodingString { get; set; }
        public string Cookies { get; set; }
        public string UserAgent { get; set; }
    }

    /// <summary>
    /// 临时缓存与失败记录，以及写回存储的方法
    /// </summary>
    internal class ReadWriteSettings
    {
        public List<TempFileRecord> TempUrlPathNameModels { get; set; } = new List<TempFileRecord>();
        public List<ErrorUrlRecord> ErrorUrlModels { get; set; } = new List<ErrorUrlRecord>();
        public Action<List<TempFileRecord>> InsertBulk { get; set; }
        public Action<List<TempFileRecord>> DeleteBulk { get; set; }
        public Action<List<ErrorUrlRecord>> InsertBulkError { get; set; }
    }

    /// <summary>
    /// 查找插入：A 启用，B 关键词与占位符，C 待插入的文字，D 每处个数
    /// </summary>
    internal class MaskSettings
    {
        public bool A { get; set; }
        public List<KeyValue> B { get; set; }
        public List<string> C { get; set; }
        public int D { get; set; }
    }

    /// <summary>
    /// 插入链接：A 启用，B 链接，C 每处个数，D 是否加属性
    /// </summary>
    internal class RandomSelection
    {
        public bool A { get; set; }
        public List<string> B { get; set; }
        public int C { get; set; }
        public bool D { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace Tool.Models
{
    /// <summary>
    /// 按类型分组的下载失败记录
    /// </summary>
    internal class ErrorUrlResult
    {
        public List<ErrorUrlRecord> Page { get; set; }
        public List<ErrorUrlRecord> Link { get; set; }
        public List<ErrorUrlRecord> Scriipt { get; set; }
        public List<ErrorUrlRecord> Picture { get; set; }
        public List<ErrorUrlRecord> BgImg { get; set; }
        public List<ErrorUrlRecord> Font { get; set; }
        public List<ErrorUrlRecord> Flash { get; set; }
        public List<ErrorUrlRecord> File { get; set; }
    }

    /// <summary>
    /// 已解析过的页面
    /// </summary>
    internal class PageRecord
    {
        public int _id { get; set; }
        public Guid PageGuid { get; set; }
    }

    /// <summary>
    /// 页面超链接缓存（A1 网址，A2 深度）
    /// </summary>
    internal class PageLinkDto
    {
        public string A1 { get; set; }
        public int A2 { get; set; }
    }

    /// <summary>
    /// 字典键：按值比较，网址不区分大小写
    /// </summary>
    internal class UrlKey<T> : IEquatable<UrlKey<T>>
    {
        public UrlKey(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public bool Equals(UrlKey<T> other)
        {
            if (other == null) return false;
            if (Value is string a && other.Value is string b) return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
            return Equals(Value, other.Value);
        }

        public override bool Equals(object obj) => Equals(obj as UrlKey<T>);

        public override int GetHashCode() => Value is string s ? StringComparer.OrdinalIgnoreCase.GetHashCode(s) : Value?.GetHashCode() ?? 0;
    }

    /// <summary>
    /// 注册码记录（S 盐，K 加密后的注册码）
    /// </summary>
    internal class D23
    {
        public int Id { get; set; }
        public string S { get; set; }
        public string K { get; set; }
    }

    /// <summary>
    /// 授权种子记录（S 为 JSON 字符串数组）
    /// </summary>
    internal class SeedRecord
    {
        public int Id { get; set; }
        public string S { get; set; }
    }

    /// <summary>
    /// 注册码令牌
    /// </summary>
    internal class TokenModel
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// 更新检查的答复（A 服务器时间，B 仍有效，D 需提示）
    /// </summary>
    internal class ReportResult
    {
        public long A { get; set; }
        public bool B { get; set; }
        public bool D { get; set; }
    }

    /// <summary>
    /// 检查前的状态（B 已注册）
    /// </summary>
    internal class StatusSnapshot
    {
        public bool B { get; set; }
    }

    /// <summary>
    /// 保存的设置（键 + JSON）
    /// </summary>
    internal class StoredSetting
    {
        public string Id { get; set; }
        public string Json { get; set; }
    }
}

// Stand-in for the DwrUtility library (not served by any package registry here): the string, hash,
// DES, file and Guid helpers that the program calls, written from their callers.
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DwrUtility
{
    public static class StringExtensions
    {
        public static bool IsWhiteSpace(this string s) => string.IsNullOrWhiteSpace(s);

        /// <summary>
        /// 不区分大小写相等；两个都为 null 时相等
        /// </summary>
        public static bool IsEquals(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// 不区分大小写包含
        /// </summary>
        public static bool IsContains(this string a, string b) => a != null && b != null && a.IndexOf(b, StringComparison.OrdinalIgnoreCase) > -1;

        /// <summary>
        /// 转整数，不是数字时为 0
        /// </summary>
        public static int ToInt(this string s) => int.TryParse(s?.Trim(), out var v) ? v : 0;

        public static long ToLong(this string s) => long.TryParse(s?.Trim(), out var v) ? v : 0;

        public static string TrimEndSlash(this string s) => s?.TrimEnd('/', '\\');

        /// <summary>
        /// UTF-8 文字的 MD5，32 位小写十六进制
        /// </summary>
        public static string ToMd5(this string s)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? ""))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES 加密（CBC，密钥与向量取 key 的前 8 个字符），结果为 Base64
        /// </summary>
        public static string EncryptDes(this string text, string key)
        {
            using (var des = Des(key))
            using (var enc = des.CreateEncryptor())
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// EncryptDes 的逆运算
        /// </summary>
        public static string DecryptDes(this string text, string key)
        {
            using (var des = Des(key))
            using (var dec = des.CreateDecryptor())
            {
                var bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static DES Des(string key)
        {
            var k = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
            var des = DES.Create();
            des.Key = k;
            des.IV = k;
            return des;
        }

        public static SqlGuid ToSqlGuid(this Guid g) => new SqlGuid(g);

        /// <summary>
        /// 建立文件所在的目录
        /// </summary>
        public static void CreateDirByFilePath(this string filePath)
        {
            var dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        }
    }

    public static class FileHelper
    {
        /// <summary>
        /// 读全部文字（按 BOM 识别编码，没有时按 UTF-8）
        /// </summary>
        public static string ReadText(string path) => File.ReadAllText(path);

        /// <summary>
        /// 删除文件，不存在的跳过
        /// </summary>
        public static void DeleteFiles(string[] paths)
        {
            foreach (var p in paths)
            {
                if (File.Exists(p)) File.Delete(p);
            }
        }
    }

    /// <summary>
    /// 同名扩展方法的静态入口
    /// </summary>
    public static class EncryptionHelper
    {
        public static string Md5(string s) => s.ToMd5();

        public static string EncryptDes(string text, string key) => text.EncryptDes(key);

        public static string DecryptDes(string text, string key) => text.DecryptDes(key);
    }
}

/*
 * Turns URLs into local save locations and repairs malformed URL prefixes. SplitUrlToPathAndName
 * derives a folder via GetPath and builds a file name from the last path segment and query.
 * Configuration can then override the folder by resource type. ForEachTask runs an action over a
 * list in batches and reports progress text. The class also computes the save directory path and a
 * device identifier that is cached after the first read.
 */
using DwrUtility;
using DwrUtility.Lists;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// 常用的方法
    /// </summary>
    internal class UrlHelper
    {
        /// <summary>
        /// Path.GetDirectoryName returns backslash separators on Windows, and this converts them
        /// back to URL-style slashes.
        /// </summary>
        static readonly Regex BackslashRegex = new Regex(@"\\");

        /// <summary>
        /// Used only by IsBase64Content. The pattern from TextCache.Text08 is matched
        /// case-insensitively.
        /// </summary>
        static readonly Regex RegBase64 = new Regex(TextCache.Text08, ComparerOptions.IgnoreCaseOptions);
        /// <summary>
        /// Once set to a non-blank value, DeviceId keeps returning it for the rest of the process.
        /// </summary>
        private static string CachedDeviceId { get; set; }
        /// <summary>
        /// url提取#后面的值
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        internal static string GetFragment(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return "";
            }
            int index = url.IndexOf("#", StringComparison.OrdinalIgnoreCase);
            if (index == -1)
            {
                return "";
            }
            return url.Substring(index, url.Length - index);
        }
        /// <summary>
        /// 任务列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="action"></param>
        /// <param name="message"></param>
        /// <param name="pageSize"></param>
        internal static void ForEachTask<T>(List<T> list, Action<T> action, Action<string> message, int pageSize) where T : new()
        {
            // Null or empty lists return before any message is sent.
            if (list == null || list.Count == 0)
            {
                return;
            }
            message.Invoke(TextTable.Summary);
            list.ForBatch(pageSize, (items, start, end) =>
             {
                 // Each batch first reports its start-end range against the total, then each item
                 // reports start plus a running count.
                 message?.Invoke(string.Format("{0}-{1}/{2}", start, end, list.Count));
                 int number = 0;
                 items.ToList().ForeachAsync(item =>
                 {
                     action?.Invoke(item);
                     message?.Invoke(string.Format("{0}/{1}", (start + number), list.Count));
                     number++;
                 });
             });

        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="defaultName"></param>
        /// <param name="typeEnum"></param>
        internal static void SplitUrlToPathAndName(string url, out string filePath, out string fileName, string defaultName, ResourceType typeEnum)
        {
            // These defaults are what callers get when ToUri cannot parse the URL.
            filePath = "/";
            fileName = "404";

            var uri = CommonUtil.ToUri(url);
            if (uri == null)
            {
                return;
            }
            var absolutePath = uri.AbsolutePath;
            //获取路径
            filePath = GetPath(absolutePath);
            //尝试获取文件名
            fileName = Path.GetFileNameWithoutExtension(absolutePath);

            //获取字符串名
            var queryStr = string.Join("_", uri.ToQueryList());
            //文件名=域名+文件名+查询字符串
            fileName = HttpUtility.UrlDecode(fileName + ((!string.IsNullOrWhiteSpace(fileName) && !string.IsNullOrWhiteSpace(queryStr)) ? "-" : "") + queryStr);
            // Names longer than 32 characters are cut to 32 after URL decoding. A blank name falls
            // back to defaultName.
            if (fileName.Length > 32)
            {
                fileName = fileName.Substring(0, 32);
            }
            else if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = defaultName;
            }

            #region 文件夹处理

            // Pages of type a go straight to the root folder, and the file name computed above is
            // kept.
            if (AppConfig.SavePagesToRoot && typeEnum == ResourceType.a)
            {
                filePath = "/";
                return;
            }

            // Types without a case here, including a, keep the folder derived from the URL path.
            if (AppConfig.SaveResourcesByType)
            {
                switch (typeEnum)
                {
                    case ResourceType.b:
                        filePath = TextTable.Body;
                        break;

                    case ResourceType.c:
                        filePath = TextTable.Label;
                        break;

                    case ResourceType.d:
                        filePath = TextTable.Tooltip;
                        break;

                    case ResourceType.e:
                        filePath = TextTable.Description;
                        break;

                    case ResourceType.f:
                        filePath = TextTable.Notice;
                        break;

                    case ResourceType.g:
                        filePath = TextTable.Heading;
                        break;

                    case ResourceType.h:
                        filePath = TextTable.Subtitle;
                        break;
                }
            }

            #endregion 文件夹处理
        }

        /// <summary>
        /// 将URL路径转成本地路径
        /// </summary>
        /// <param name="absolutePath"></param>
        internal static string GetPath(string absolutePath)
        {
            string filePath;
            try
            {
                // Example: "/img/x/logo.png" gives "\img\x", which becomes "/img/x/". A root-level
                // file or an empty path ends up as "/".
                filePath = Path.GetDirectoryName(absolutePath);
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    filePath = "/";
                }
                else
                {
                    filePath = HttpUtility.UrlDecode(BackslashRegex.Replace(filePath, "/"));
                    if (!filePath.EndsWith("/"))
                    {
                        filePath += "/";
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from path parsing falls back to the root folder instead of failing
                // the whole split.
                filePath = "/";
            }
            return filePath;
        }

        /// <summary>
        /// Returns true with a rewritten URL only for the prefixes below, and otherwise false with
        /// newUrl null. The branches form an else-if chain, so only the first prefix that matches
        /// is examined.
        /// </summary>
        internal static bool RepairUrl(string url, out string newUrl)
        {
            //取消默认，需要显式指定http
            if (CommonUtil.IsStartsWith(url, "www."))
            {
                newUrl = "//" + url;
                return true;
            }
            else if (CommonUtil.IsStartsWith(url, "http//"))
            {
                // The regex is anchored, so only the leading "http//" is replaced.
                var reg = new Regex("^http//", ComparerOptions.IgnoreCaseOptions);
                newUrl = reg.Replace(url, StringTable.DecodedText47);
                return true;
            }
            else if (CommonUtil.IsStartsWith(url, "https//"))
            {
                var reg = new Regex("^https//", ComparerOptions.IgnoreCaseOptions);
                newUrl = reg.Replace(url, StringTable.DecodedText46);
                return true;
            }
            else if (CommonUtil.IsStartsWith(url, "http:"))
            {
                var reg = new Regex("^http:(?=[^/])", ComparerOptions.IgnoreCaseOptions);
                if (reg.IsMatch(url))
                {
                    newUrl = reg.Replace(url, StringTable.DecodedText47);
                    return true;
                }
            }
            else if (CommonUtil.IsStartsWith(url, "https:"))
            {
                var reg = new Regex("^https:(?=[^/])", ComparerOptions.IgnoreCaseOptions);
                if (reg.IsMatch(url))
                {
                    newUrl = reg.Replace(url, StringTable.DecodedText46);
                    return true;
                }
            }
            else if (CommonUtil.IsStartsWith(url, "://"))
            {
                // Only the leading "://" becomes "//"; one inside the query stays.
                newUrl = url.Substring(1);
                return true;
            }
            newUrl = null;
            return false;

        }
        /// <summary>
        /// base64匹配
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        internal static bool IsBase64Content(string content)
        {
            // Regex.IsMatch throws ArgumentNullException for null, so content must not be null.
            return RegBase64.IsMatch(content);
        }

        /// <summary>
        /// 设备标识
        /// </summary>
        internal static string DeviceId
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CachedDeviceId))
                {
                    return CachedDeviceId;
                }
                // A blank MachineKey is replaced by a decoded fallback, so the identifier is
                // always built from three parts.
                string fileName = MachineKey;
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = TextDecoder.DecodeRepeatedChar();
                }
                CachedDeviceId = TextDecoder.DecodeGamma() + fileName + TextDecoder.DecodeFirstChar();
                return CachedDeviceId;
            }
        }
        internal static string GetSaveDirPath()
        {
            if (!string.IsNullOrWhiteSpace(AppConfig.SaveDirectory))
            {
                // SaveDir is appended after a backslash. If SaveDir is null, the concatenation
                // leaves a trailing backslash.
                return AppConfig.SaveDirectory.TrimTrailingSlash() + "\\" + RuntimeState.SaveDir;
            }
            // Without a configured save directory, the bare SaveDir name is returned, or "" when
            // it is null.
            return RuntimeState.SaveDir ?? "";
        }

        internal static string MachineKey
        {
            get
            {
                // Read anew on each access. Only DeviceId caches a value derived from it.
                return MachineIdentity.DeviceHash;
            }
        }
    }





}

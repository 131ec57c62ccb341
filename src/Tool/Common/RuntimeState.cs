/*
 * Holds process-wide static state shared across the tool: configuration objects, the current
 * request and read/write settings, the host list, the save and temp directory names, and a set of
 * already visited entries. Any code may replace these properties at any time.
 */
using System.Collections.Generic;
using Tool.Models;

namespace Tool.Common
{
    internal class RuntimeState
    {
        internal static SpecialTagSet AppConfig { get; set; } = new SpecialTagSet();
        /// <summary>
        /// 当前请求的域名是
        /// </summary>
        internal static RequestSettings RequestModel { get; set; } = new RequestSettings();

        /// <summary>
        /// 搜索域名时使用
        /// </summary>
        internal static List<string> Hosts { get; set; } = new List<string>();

        /// <summary>
        /// UrlHelper.GetSaveDirPath appends this name to AppConfig.SaveDirectory, so it should be a
        /// relative folder name.
        /// </summary>
        internal static string SaveDir { get; set; }

        internal static string TempSaveDir { get; set; }

        /// <summary>
        /// Initialized to an empty instance, so readers get a non-null default until something
        /// assigns a real one.
        /// </summary>
        internal static ReadWriteSettings ReadWriteModel { get; set; } = new ReadWriteSettings();


        /// <summary>
        /// 已检索过的sitemap url
        /// </summary>
        internal static HashSet<string> HostSet = new HashSet<string>(ComparerOptions.IgnoreCaseComparer);
    }
}

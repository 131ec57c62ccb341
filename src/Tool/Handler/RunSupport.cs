using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using LiteDB;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>
    /// 后台任务的外壳：清除停止标志，记录任务中未处理的异常
    /// </summary>
    internal static class RunState
    {
        /// <summary>
        /// 有下载在进行
        /// </summary>
        internal static bool Running { get; private set; }

        internal static void Run(Action<DoWorkEventArgs> work, DoWorkEventArgs e, SiteKind kind)
        {
            AppConfig.E1 = false;
            Running = true;
            try
            {
                work(e);
            }
            catch (Exception ex)
            {
                ErrorLog.Log(kind.ToString(), ex);
            }
            finally
            {
                Running = false;
            }
        }
    }

    /// <summary>
    /// 任务结束后（界面线程）：清除停止标志，删除每次下载重建的库
    /// </summary>
    internal static class Cleanup
    {
        internal static void AfterRun()
        {
            AppConfig.E1 = false;
            LiteStore.CloseAll();
            if (string.IsNullOrWhiteSpace(RuntimeState.TempSaveDir))
            {
                return;
            }

            foreach (var f in new[] { SiteFiles.FileDbName, SiteFiles.DataDbName })
            {
                try
                {
                    File.Delete(AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + f);
                }
                catch (Exception)
                {
                    // 删不掉的留到下次下载开始时再删
                }
            }
        }
    }

    /// <summary>
    /// 下载开始前确认系统设置已载入
    /// </summary>
    internal static class SystemSettingsLoader
    {
        internal static void ConfigFilter()
        {
            if (RuntimeState.AppConfig == null)
            {
                RuntimeState.AppConfig = new SettingsDataAccess<SpecialTagSet>().Get();
            }
        }
    }

    /// <summary>
    /// 每批下载的数量：app.config 中键 key 的值，未设置时为 DefaultSize
    /// </summary>
    internal static class ConfigReader
    {
        internal const int DefaultSize = 20;

        internal static int GetBatchSize(string key)
        {
            return int.TryParse(ReportUtils.GetConfigValue(key), out var n) && n > 0 ? n : DefaultSize;
        }
    }

    /// <summary>
    /// 排除文件：A 载入排除项（每行一个网址片段或扩展名），B 从新入队的记录中去掉匹配的
    /// </summary>
    internal static class ExcludeFilter
    {
        private static List<string> Excludes { get; set; } = new List<string>();

        internal static void LoadExcludes(string text)
        {
            Excludes = (text ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
        }

        internal static List<FileRecord> RemoveExcluded(List<FileRecord> list)
        {
            if (Excludes.Count == 0)
            {
                return list;
            }

            return list.Where(p => !Excludes.Exists(x => p.ObjectUrl.IsContain(x) || CommonUtil.GetUrlExtension(p.ObjectUrl).IsEqual(x))).ToList();
        }
    }

    /// <summary>
    /// 按键保存界面的下载设置
    /// </summary>
    internal static class SettingStore
    {
        private static readonly LiteStore Store = new LiteStore(LiteStore.DataFile("setting.db"));

        internal static void Save<T>(T setting, string key)
        {
            if (string.IsNullOrWhiteSpace(key)) return;
            Store.Upsert(new StoredSetting { Id = key, Json = Newtonsoft.Json.JsonConvert.SerializeObject(setting) });
        }

        internal static T Load<T>(string key)
        {
            var json = string.IsNullOrWhiteSpace(key) ? null : Store.FindById<StoredSetting>(key)?.Json;
            return json == null ? default(T) : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>
    /// 更新授权种子记录
    /// </summary>
    internal static class Re
    {
        internal static void Update(LiteDatabase db, SeedRecord record)
        {
            db.GetCollection<SeedRecord>(CollectionNames.A3()).Update(record);
        }
    }

    /// <summary>
    /// 还原后台任务的参数（Base64 的 UTF-8 文本）
    /// </summary>
    internal class ArgumentDecoder
    {
        internal string Decode(string s)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(s));
            }
            catch (FormatException)
            {
                return s;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using Tool.Common;
using Tool.DataAccess;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 清除数据：日志、临时文件、已下载网站、设置（ClearModel 的四项），下载进行中不清除
    /// </summary>
    internal class ClearData : Form
    {
        internal readonly CheckBox[] Boxes = new[] { "日志", "临时文件", "已下载网站", "设置" }
            .Select((t, i) => new CheckBox { Text = t, Location = new Point(20 + i % 2 * 150, 16 + i / 2 * 30), AutoSize = true }).ToArray();
        internal readonly Button BtnClear = new Button { Text = "清除", Location = new Point(255, 80), Size = new Size(75, 26) };
        internal readonly Label LblState = new Label { Location = new Point(16, 116), Size = new Size(320, 40) };

        /// <param name="busy">有下载在进行时为真</param>
        internal ClearData(Func<bool> busy)
        {
            Text = "清除数据";
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(350, 165);
            Controls.AddRange(Boxes);
            Controls.AddRange(new Control[] { BtnClear, LblState });
            BtnClear.Click += (s, e) =>
            {
                if (busy())
                {
                    LblState.Text = "正在下载，停止后再清除";
                    return;
                }
                var removed = Clear(new ClearModel { Logs = Boxes[0].Checked, Temp = Boxes[1].Checked, Website = Boxes[2].Checked, Setting = Boxes[3].Checked });
                LblState.Text = removed.Count == 0 ? "没有可清除的数据" : "已清除：" + string.Join("，", removed);
            };
        }

        /// <summary>
        /// 按所选各项删除，返回删掉了什么（项名和个数），没有删掉东西的项不列出
        /// </summary>
        internal static List<string> Clear(ClearModel m)
        {
            var removed = new List<string>();
            void Add(bool on, string name, Func<int> clear, string unit)
            {
                var n = on ? clear() : 0;
                if (n > 0) removed.Add($"{name} {n} {unit}");
            }
            Add(m.Logs, "日志", ClearLogs, "个文件");
            Add(m.Temp, "临时文件", () =>
            {
                // 各站临时目录里的库由 LiteStore 开着，先关上
                LiteStore.CloseAll();
                return ClearFolder(AppConfig.BaseDirectoryWithSlash + StringTable.DecodedText24);
            }, "个文件");
            Add(m.Website, "已下载网站", () => ClearFolder(ReportUtils.GetOutputPath()), "个文件");
            Add(m.Setting, "设置", ClearSettings, "项");
            return removed;
        }

        /// <summary>
        /// log4net 各文件输出所在目录里的日志文件（同扩展名，含按日期、按大小滚动出的旧文件）；
        /// 日志按 MinimalLock 每次写时才打开，删后下次写入重新建立
        /// </summary>
        private static int ClearLogs()
        {
            var n = 0;
            foreach (var a in LogManager.GetRepository().GetAppenders().OfType<FileAppender>())
            {
                var dir = Path.GetDirectoryName(a.File);
                if (!Directory.Exists(dir)) continue;
                var ext = Path.GetExtension(a.File);
                foreach (var f in Directory.GetFiles(dir, ext.Length > 0 ? "*" + ext + "*" : Path.GetFileName(a.File) + "*"))
                {
                    n += TryDelete(() => File.Delete(f));
                }
            }
            return n;
        }

        /// <summary>
        /// 删去目录里的一切，目录本身留下；返回删掉的文件数
        /// </summary>
        private static int ClearFolder(string dir)
        {
            if (!Directory.Exists(dir)) return 0;
            var n = 0;
            foreach (var f in Directory.GetFiles(dir)) n += TryDelete(() => File.Delete(f));
            foreach (var d in Directory.GetDirectories(dir))
            {
                var count = Directory.GetFiles(d, "*", SearchOption.AllDirectories).Length;
                if (TryDelete(() => Directory.Delete(d, true)) > 0) n += count;
            }
            return n;
        }

        /// <summary>
        /// 保存的选项（SettingsDataAccess）与各网址的设置（SettingStore）
        /// </summary>
        private static int ClearSettings()
        {
            var n = 0;
            foreach (var store in new LiteStore[] { new SettingsDataAccess<SpecialTagSet>(), new LiteStore(LiteStore.DataFile("setting.db")) })
            {
                n += store.GetList<StoredSetting>().Count;
                store.Truncate<StoredSetting>();
            }
            // 内存中的选项也回到默认
            RuntimeState.AppConfig = new SpecialTagSet();
            return n;
        }

        private static int TryDelete(Action delete)
        {
            try
            {
                delete();
                return 1;
            }
            catch (Exception e)
            {
                ErrorLog.Log(e.Message, e);
                return 0;
            }
        }
    }
}

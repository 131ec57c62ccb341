using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Tool.Common;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 悬停提示
    /// </summary>
    internal static class ToolTips
    {
        internal static readonly TipHost Object = new TipHost();

        internal class TipHost
        {
            readonly ToolTip tip = new ToolTip();

            /// <summary>
            /// 在控件下方显示提示
            /// </summary>
            internal void Show(object sender, string text)
            {
                if (sender is Control c && !string.IsNullOrEmpty(text))
                {
                    tip.Show(text, c, 0, c.Height, 5000);
                }
            }

            /// <summary>
            /// 控件只读（无权限修改）时才显示提示
            /// </summary>
            internal void ShowIfReadOnly(object sender, string text)
            {
                if (sender is TextBoxBase t && t.ReadOnly) Show(sender, text);
            }
        }
    }

    /// <summary>
    /// 设置页的输入控件：A 深度，B 最多页面，C 页面结构，D 文件结构，E 编码，F 超时，G 保留站外链接，H 下载附件
    /// </summary>
    internal class BoundControls
    {
        public TextBox A { get; set; }
        public TextBox B { get; set; }
        public ComboBox C { get; set; }
        public ComboBox D { get; set; }
        public ComboBox E { get; set; }
        public ComboBox F { get; set; }
        public CheckBox G { get; set; }
        public CheckBox H { get; set; }
    }

    /// <summary>
    /// 设置页控件的输入规则
    /// </summary>
    internal static class ControlBinder
    {
        /// <summary>
        /// 深度、最多页面和超时只接受数字
        /// </summary>
        internal static void AllowDigitsOnly(BoundControls m)
        {
            foreach (var c in new Control[] { m.A, m.B, m.F })
            {
                if (c != null) c.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
        }
    }

    /// <summary>
    /// 控件扩展
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// 让窗体居中显示在控件之上
        /// </summary>
        internal static void SetControlLocation(this Control parent, Form child)
        {
            var p = parent.PointToScreen(Point.Empty);
            child.StartPosition = FormStartPosition.Manual;
            child.Location = new Point(p.X + (parent.Width - child.Width) / 2, p.Y + (parent.Height - child.Height) / 2);
        }

        /// <summary>
        /// 在选项页底部加一行提示
        /// </summary>
        internal static void AddTip(this Control.ControlCollection controls)
        {
            var owner = controls.Owner;
            controls.Add(new Label
            {
                Text = Hints.Tip,
                AutoSize = true,
                ForeColor = Color.Gray,
                Location = new Point(8, owner.Height - 24),
                Anchor = AnchorStyles.Left | AnchorStyles.Bottom
            });
        }

        /// <summary>
        /// 选择一个文件，路径写入文本框
        /// </summary>
        internal static void Sel(this TextBox tb, string title, string filter)
        {
            using (var d = new OpenFileDialog { Title = title, Filter = filter, FileName = tb.Text })
            {
                if (d.ShowDialog(tb.FindForm()) == DialogResult.OK) tb.Text = d.FileName;
            }
        }
    }

    /// <summary>
    /// 批量下载的进度：Type 1 为当前网址的步骤（带 Msg），Type 2 为整体进度
    /// </summary>
    internal class ProgressReport
    {
        public int Type { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// 下载开始时在后台把使用记录发给程序的服务器（设置 UpdateUrl），按答复（ReportResult）更新授权状态，
    /// 答复要求时提示更新或通知；没有答复或出错都不影响下载
    /// </summary>
    internal class UpdateChecker
    {
        /// <summary>
        /// 服务器地址（程序配置 appSettings 的 UpdateUrl）
        /// </summary>
        internal static string Url { get; set; } = ReportUtils.GetConfigValue("UpdateUrl");

        /// <param name="url">网址，多个以 ; 分隔</param>
        /// <param name="kind">任务类型：1 整站 2 网页批量 3 整站批量 4 整站图片</param>
        internal void A3(string url, int kind)
        {
            if (string.IsNullOrWhiteSpace(Url)) return;
            try
            {
                var record = JsonConvert.SerializeObject(new { Id = UrlHelper.DeviceId, Reg = new RegistrationManager().GetRegCode(), Url = url, Kind = kind, Time = DateTime.Now.Ticks });
                var bgw = new BackgroundWorker();
                bgw.DoWork += (s, e) => e.Result = Send(e.DecodeArgument());
                bgw.RunWorkerCompleted += (s, e) =>
                {
                    if (e.Error == null && e.Result is true) MessageBox.Show("软件有新的版本或通知，请到软件主页查看。", "更新");
                };
                bgw.RunWorkerAsync(Convert.ToBase64String(Encoding.UTF8.GetBytes(record)));
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message, ex);
            }
        }

        /// <summary>
        /// 发出记录并应用答复，返回答复是否要求提示
        /// </summary>
        private static bool Send(string record)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                    var answer = JsonConvert.DeserializeObject<ReportResult>(client.UploadString(Url, record));
                    return answer != null && answer.ApplyState(new StatusSnapshot { B = AppState.A19 });
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

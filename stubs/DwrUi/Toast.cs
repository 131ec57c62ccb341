// Stand-in for DwrUi.Forms.Toast (outside UI library, not served by any registry):
// a small borderless window that shows a text and closes itself after the given time.
using System.Drawing;
using System.Windows.Forms;

namespace DwrUi.Forms
{
    /// <summary>
    /// 提示窗：显示一段文字，到时自动关闭
    /// </summary>
    public class Toast : Form
    {
        readonly Form owner;
        readonly Timer timer = new Timer();

        Toast(Form owner, string text, int milliseconds)
        {
            this.owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(64, 64, 64);
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            var label = new Label
            {
                Text = text,
                AutoSize = true,
                ForeColor = Color.White,
                Padding = new Padding(16, 10, 16, 10),
                MaximumSize = new Size(480, 0),
            };
            Controls.Add(label);
            ClientSize = label.PreferredSize;
            timer.Interval = milliseconds > 0 ? milliseconds : 1;
            timer.Tick += (s, e) => { timer.Stop(); Close(); };
            Shown += (s, e) => timer.Start();
        }

        /// <summary>
        /// 生成提示窗，owner 为其所属窗体
        /// </summary>
        public static Toast MakeText(Form owner, string text, int milliseconds)
        {
            return new Toast(owner, text, milliseconds);
        }

        /// <summary>
        /// 显示提示窗，到时自动关闭并释放
        /// </summary>
        public new DialogResult ShowDialog()
        {
            var result = owner == null ? base.ShowDialog() : base.ShowDialog(owner);
            Dispose();
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 主窗口：菜单与四个下载任务的 776×520 内容区
    /// </summary>
    public class MainWindow : Form
    {
        internal readonly MenuStrip Menu = new MenuStrip();
        internal readonly TabControl Jobs = new TabControl();

        public MainWindow()
        {
            Text = "网站下载工具";
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            Menu.Items.Add(new ToolStripMenuItem("选项", null, (s, e) => new SysSetting().ShowDialog(this)));
            Menu.Items.Add(new ToolStripMenuItem("注册", null, (s, e) => new Registration().ShowDialog(this)));
            Menu.Items.Add(new ToolStripMenuItem("清除数据", null, (s, e) => new ClearData(() => Tool.Handler.RunState.Running).ShowDialog(this)));

            Jobs.Location = new Point(0, Menu.Height);
            Jobs.Size = new Size(784, 548);
            var titles = new[] { "整站下载", "网页批量下载", "整站批量下载", "整站图片下载" };
            var steps = new Control[] { new Main(), new PageBatch(), new SiteBatch(), new SiteImage() };
            for (var i = 0; i < titles.Length; i++)
            {
                var page = new TabPage(titles[i]) { Size = new Size(776, 520) };
                page.Controls.Add(steps[i]);
                Jobs.TabPages.Add(page);
            }

            // 运行状态是全局的：下载进行中不能换到另一个任务
            Jobs.Selecting += (s, e) => e.Cancel = Tool.Handler.RunState.Running;
            Controls.Add(Jobs);
            Controls.Add(Menu);
            MainMenuStrip = Menu;
            ClientSize = new Size(784, Menu.Height + 548);
        }
    }
}

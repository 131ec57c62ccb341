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

            Menu.Items.Add(new ToolStripMenuItem("选项"));
            Menu.Items.Add(new ToolStripMenuItem("注册"));
            Menu.Items.Add(new ToolStripMenuItem("清除数据"));

            Jobs.Location = new Point(0, Menu.Height);
            Jobs.Size = new Size(784, 548);
            foreach (var title in new[] { "整站下载", "网页批量下载", "整站批量下载", "整站图片下载" })
            {
                Jobs.TabPages.Add(new TabPage(title) { Size = new Size(776, 520) });
            }

            Controls.Add(Jobs);
            Controls.Add(Menu);
            MainMenuStrip = Menu;
            ClientSize = new Size(784, Menu.Height + 548);
        }
    }
}

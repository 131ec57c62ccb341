using System;
using System.Drawing;
using System.Windows.Forms;
using DwrUi.Forms;

namespace Tool.MainForm
{
    /// <summary>
    /// 浏览器窗口：打开网址，登录后取得页面的 Cookie 和浏览器的 UserAgent 交给调用方
    /// </summary>
    internal class CustomBrowser : Form
    {
        readonly Action<string, string> onDone;
        readonly TextBox tbAddress = new TextBox();
        readonly WebBrowser browser = new WebBrowser();

        /// <summary>
        /// url 为打开的网址，onDone 收到 (cookie, userAgent)
        /// </summary>
        public CustomBrowser(string url, Action<string, string> onDone)
        {
            this.onDone = onDone;
            Text = "浏览网页，登录后点击“获取Cookie和UserAgent”";
            AutoScaleMode = AutoScaleMode.None;
            ShowInTaskbar = false;
            ClientSize = new Size(1000, 680);

            var top = new Panel { Dock = DockStyle.Top, Size = new Size(ClientSize.Width, 36) };
            var lblAddress = new Label { Text = "地址：", AutoSize = true, Location = new Point(8, 10) };
            tbAddress.Text = url;
            tbAddress.Location = new Point(52, 6);
            tbAddress.Size = new Size(640, 23);
            tbAddress.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            tbAddress.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.SuppressKeyPress = true;
                Go();
            };
            var btnGo = new Button { Text = "转到", Location = new Point(700, 5), Size = new Size(70, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnGo.Click += (s, e) => Go();
            var btnGet = new Button { Text = "获取Cookie和UserAgent", Location = new Point(778, 5), Size = new Size(212, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnGet.Click += (s, e) => TakeCookie();
            top.Controls.AddRange(new Control[] { lblAddress, tbAddress, btnGo, btnGet });

            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
            Controls.Add(top);
            Shown += (s, e) => Go();
        }

        void Go()
        {
            var url = tbAddress.Text.Trim();
            if (url != "") browser.Navigate(url);
        }

        /// <summary>
        /// 页面已载入时交出 Cookie 和 UserAgent 并关闭；未载入时提示，调用方保留原值
        /// </summary>
        void TakeCookie()
        {
            var page = browser.Url;
            var doc = browser.Document;
            if (doc == null || page == null || (page.Scheme != Uri.UriSchemeHttp && page.Scheme != Uri.UriSchemeHttps))
            {
                Toast.MakeText(this, "页面未加载，未取得Cookie和UserAgent", 1500).ShowDialog();
                return;
            }
            var cookie = doc.Cookie ?? "";
            var ua = doc.InvokeScript("eval", new object[] { "navigator.userAgent" }) as string ?? "";
            onDone(cookie, ua);
            Close();
        }
    }
}

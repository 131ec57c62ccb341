using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DwrUi.Forms;
using Tool.Common;

namespace Tool.MainForm
{
    /// <summary>
    /// 下载任务的第一步：输入网址（或每行一个的网址列表），检查后进入设置页
    /// </summary>
    internal abstract class UrlStep : UserControl
    {
        /// <param name="title">任务名</param>
        /// <param name="list">是否输入多个网址</param>
        protected UrlStep(string title, bool list)
        {
            InitializeComponent();
            groupBox1.Text = title;
            if (!list) return;
            label1.Text = "网址列表";
            label2.Text = "每行一个网址，以http://或https://开头";
            tbUrl.Multiline = true;
            tbUrl.ScrollBars = ScrollBars.Both;
            tbUrl.WordWrap = false;
            tbUrl.Size = new System.Drawing.Size(660, 380);
            label2.Location = new System.Drawing.Point(82, 415);
            btnNext.Location = new System.Drawing.Point(593, 440);
        }

        /// <summary>
        /// 由检查过的网址生成设置页
        /// </summary>
        protected abstract Control Next(List<string> urls);

        /// <summary>
        /// 检查输入：为空或有网址格式不对时提示并返回 null，否则返回（修正后的）网址
        /// </summary>
        internal List<string> Check()
        {
            var lines = tbUrl.Lines.Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            if (lines.Count == 0)
            {
                Tell(Alerts.NoUrl);
                return null;
            }
            var urls = new List<string>();
            foreach (var line in lines)
            {
                var uri = line.ToUri();
                if (uri == null || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    Tell(Alerts.BadUrl + line);
                    return null;
                }
                urls.Add(uri.OriginalString);
            }
            return urls;
        }

        void Tell(string text)
        {
            Toast.MakeText(ParentForm, text, 1500).ShowDialog();
            tbUrl.Focus();
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            var urls = Check();
            if (urls == null) return;
            // 与设置页的“返回上一步”相同：换掉自己的子控件
            var next = Next(urls);
            Controls.Clear();
            Controls.Add(next);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(768, 512);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "下载网站";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(84, 27);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(660, 21);
            this.tbUrl.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(82, 56);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "以http://或https://开头";
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Location = new System.Drawing.Point(593, 90);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(150, 30);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // UrlStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "UrlStep";
            this.Size = new System.Drawing.Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Button btnNext;
    }
}

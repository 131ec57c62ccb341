namespace Tool.MainForm
{
    internal partial class SiteBatchSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFoeld = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.gbxSet = new System.Windows.Forms.GroupBox();
            this.tbxPage = new System.Windows.Forms.TextBox();
            this.tbxDepth = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbIsDownFile = new System.Windows.Forms.CheckBox();
            this.cbTo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbEncoding = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbToOutSite = new System.Windows.Forms.CheckBox();
            this.cbSt = new System.Windows.Forms.ComboBox();
            this.cbCds = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.cbSimulation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCookie = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.Bgw = new System.ComponentModel.BackgroundWorker();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.下载 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label6 = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bntBack = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCu = new System.Windows.Forms.Button();
            this.cbPc = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbxSet.SuspendLayout();
            this.下载.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.gbxSet);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(768, 246);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "整站批量下载";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new System.Drawing.Font("宋体", 9F);
            this.btnFoeld.Location = new System.Drawing.Point(494, 211);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new System.Drawing.Size(40, 25);
            this.btnFoeld.TabIndex = 20;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            this.btnFoeld.Click += new System.EventHandler(this.btnFoeld_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(91, 213);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(397, 21);
            this.txtPath.TabIndex = 10;
            // 
            // gbxSet
            // 
            this.gbxSet.Controls.Add(this.tbxPage);
            this.gbxSet.Controls.Add(this.tbxDepth);
            this.gbxSet.Controls.Add(this.label12);
            this.gbxSet.Controls.Add(this.label4);
            this.gbxSet.Controls.Add(this.label10);
            this.gbxSet.Controls.Add(this.label2);
            this.gbxSet.Controls.Add(this.cbIsDownFile);
            this.gbxSet.Controls.Add(this.cbTo);
            this.gbxSet.Controls.Add(this.label7);
            this.gbxSet.Controls.Add(this.label1);
            this.gbxSet.Controls.Add(this.cbEncoding);
            this.gbxSet.Controls.Add(this.label11);
            this.gbxSet.Controls.Add(this.cbToOutSite);
            this.gbxSet.Controls.Add(this.cbSt);
            this.gbxSet.Controls.Add(this.cbCds);
            this.gbxSet.Location = new System.Drawing.Point(540, 13);
            this.gbxSet.Name = "gbxSet";
            this.gbxSet.Size = new System.Drawing.Size(201, 221);
            this.gbxSet.TabIndex = 122;
            this.gbxSet.TabStop = false;
            // 
            // tbxPage
            // 
            this.tbxPage.Location = new System.Drawing.Point(75, 43);
            this.tbxPage.Name = "tbxPage";
            this.tbxPage.ReadOnly = true;
            this.tbxPage.Size = new System.Drawing.Size(110, 21);
            this.tbxPage.TabIndex = 35;
            this.tbxPage.Text = "500";
            this.tbxPage.MouseHover += new System.EventHandler(this.tbxPage_MouseHover);
            // 
            // tbxDepth
            // 
            this.tbxDepth.Location = new System.Drawing.Point(75, 18);
            this.tbxDepth.Name = "tbxDepth";
            this.tbxDepth.ReadOnly = true;
            this.tbxDepth.Size = new System.Drawing.Size(110, 21);
            this.tbxDepth.TabIndex = 30;
            this.tbxDepth.Text = "3";
            this.tbxDepth.MouseHover += new System.EventHandler(this.tbxDepth_MouseHover);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 124;
            this.label12.Text = "最多页面";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 123;
            this.label4.Text = "最大深度";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 73);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 96;
            this.label10.Text = "页面结构";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(168, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 121;
            this.label2.Text = "秒";
            // 
            // cbIsDownFile
            // 
            this.cbIsDownFile.AutoSize = true;
            this.cbIsDownFile.Location = new System.Drawing.Point(20, 196);
            this.cbIsDownFile.Name = "cbIsDownFile";
            this.cbIsDownFile.Size = new System.Drawing.Size(108, 16);
            this.cbIsDownFile.TabIndex = 100;
            this.cbIsDownFile.Text = "下载超链接附件";
            this.cbIsDownFile.UseVisualStyleBackColor = true;
            this.cbIsDownFile.MouseHover += new System.EventHandler(this.cbIsDownFile_MouseHover);
            // 
            // cbTo
            // 
            this.cbTo.FormattingEnabled = true;
            this.cbTo.Location = new System.Drawing.Point(75, 150);
            this.cbTo.Name = "cbTo";
            this.cbTo.Size = new System.Drawing.Size(87, 20);
            this.cbTo.TabIndex = 70;
            this.cbTo.MouseHover += new System.EventHandler(this.cbTo_MouseHover);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "编码改成";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 99;
            this.label1.Text = "下载超时";
            // 
            // cbEncoding
            // 
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Items.AddRange(new object[] {
            "与原站一致",
            "utf-8",
            "gb2312",
            "gbk"});
            this.cbEncoding.Location = new System.Drawing.Point(75, 123);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new System.Drawing.Size(110, 20);
            this.cbEncoding.TabIndex = 60;
            this.cbEncoding.MouseHover += new System.EventHandler(this.cbEncoding_MouseHover);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 99);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 98;
            this.label11.Text = "文件结构";
            // 
            // cbToOutSite
            // 
            this.cbToOutSite.AutoSize = true;
            this.cbToOutSite.Location = new System.Drawing.Point(20, 175);
            this.cbToOutSite.Name = "cbToOutSite";
            this.cbToOutSite.Size = new System.Drawing.Size(108, 16);
            this.cbToOutSite.TabIndex = 90;
            this.cbToOutSite.Text = "保留站外超链接";
            this.cbToOutSite.UseVisualStyleBackColor = true;
            this.cbToOutSite.MouseHover += new System.EventHandler(this.cbToOutSite_MouseHover);
            // 
            // cbSt
            // 
            this.cbSt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSt.FormattingEnabled = true;
            this.cbSt.Location = new System.Drawing.Point(75, 96);
            this.cbSt.Name = "cbSt";
            this.cbSt.Size = new System.Drawing.Size(110, 20);
            this.cbSt.TabIndex = 50;
            this.cbSt.MouseHover += new System.EventHandler(this.cbSt_MouseHover);
            // 
            // cbCds
            // 
            this.cbCds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCds.FormattingEnabled = true;
            this.cbCds.Location = new System.Drawing.Point(75, 69);
            this.cbCds.Name = "cbCds";
            this.cbCds.Size = new System.Drawing.Size(110, 20);
            this.cbCds.TabIndex = 40;
            this.cbCds.MouseHover += new System.EventHandler(this.cbCds_MouseHover);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 218);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "保存地址";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(28, 20);
            this.tbUrl.Multiline = true;
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ReadOnly = true;
            this.tbUrl.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbUrl.Size = new System.Drawing.Size(506, 187);
            this.tbUrl.TabIndex = 0;
            this.tbUrl.WordWrap = false;
            this.tbUrl.MouseHover += new System.EventHandler(this.tbUrl_MouseHover);
            // 
            // cbSimulation
            // 
            this.cbSimulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSimulation.FormattingEnabled = true;
            this.cbSimulation.Items.AddRange(new object[] {
            "电脑Chrome",
            "手机Chrome",
            "手机微信",
            "手机QQ",
            "自定义UserAgent"});
            this.cbSimulation.Location = new System.Drawing.Point(96, 75);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new System.Drawing.Size(93, 20);
            this.cbSimulation.TabIndex = 140;
            this.cbSimulation.SelectedIndexChanged += new System.EventHandler(this.cbSimulation_SelectedIndexChanged_1);
            this.cbSimulation.MouseHover += new System.EventHandler(this.cbSimulation_MouseHover);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "UserAgent";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new System.Drawing.Point(195, 75);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new System.Drawing.Size(546, 21);
            this.tbUserAgent.TabIndex = 150;
            this.tbUserAgent.MouseHover += new System.EventHandler(this.tbUserAgent_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cookie";
            // 
            // tbCookie
            // 
            this.tbCookie.Location = new System.Drawing.Point(96, 44);
            this.tbCookie.Name = "tbCookie";
            this.tbCookie.Size = new System.Drawing.Size(645, 21);
            this.tbCookie.TabIndex = 130;
            this.tbCookie.MouseHover += new System.EventHandler(this.tbCookie_MouseHover);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownload.Location = new System.Drawing.Point(591, 17);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(150, 30);
            this.btnDownload.TabIndex = 170;
            this.btnDownload.Text = "开始下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // Bgw
            // 
            this.Bgw.WorkerReportsProgress = true;
            this.Bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw_DoWork);
            this.Bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.Bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new System.Drawing.Point(28, 50);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(714, 45);
            this.txtMsg.TabIndex = 1;
            // 
            // 下载
            // 
            this.下载.Controls.Add(this.label8);
            this.下载.Controls.Add(this.progressBar2);
            this.下载.Controls.Add(this.label6);
            this.下载.Controls.Add(this.lbTime);
            this.下载.Controls.Add(this.progressBar1);
            this.下载.Controls.Add(this.bntBack);
            this.下载.Controls.Add(this.btnDownload);
            this.下载.Controls.Add(this.txtMsg);
            this.下载.Location = new System.Drawing.Point(4, 367);
            this.下载.Name = "下载";
            this.下载.Size = new System.Drawing.Size(768, 149);
            this.下载.TabIndex = 2;
            this.下载.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 125);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 173;
            this.label8.Text = "整体进度";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(96, 124);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(646, 15);
            this.progressBar2.TabIndex = 172;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 171;
            this.label6.Text = "当前进度";
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(360, 30);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(53, 12);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "00:00:00";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(96, 101);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(646, 15);
            this.progressBar1.TabIndex = 3;
            // 
            // bntBack
            // 
            this.bntBack.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntBack.Location = new System.Drawing.Point(27, 17);
            this.bntBack.Name = "bntBack";
            this.bntBack.Size = new System.Drawing.Size(150, 30);
            this.bntBack.TabIndex = 160;
            this.bntBack.Text = "返回上一步";
            this.bntBack.UseVisualStyleBackColor = true;
            this.bntBack.Click += new System.EventHandler(this.bntBack_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCu);
            this.groupBox2.Controls.Add(this.cbPc);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbCookie);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbUserAgent);
            this.groupBox2.Controls.Add(this.cbSimulation);
            this.groupBox2.Location = new System.Drawing.Point(4, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(768, 108);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnCu
            // 
            this.btnCu.Location = new System.Drawing.Point(527, 16);
            this.btnCu.Name = "btnCu";
            this.btnCu.Size = new System.Drawing.Size(214, 25);
            this.btnCu.TabIndex = 120;
            this.btnCu.Text = "从浏览器中获取Cookie和UserAgent";
            this.btnCu.UseVisualStyleBackColor = true;
            this.btnCu.Click += new System.EventHandler(this.btnCu_Click);
            // 
            // cbPc
            // 
            this.cbPc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPc.FormattingEnabled = true;
            this.cbPc.Location = new System.Drawing.Point(96, 16);
            this.cbPc.Name = "cbPc";
            this.cbPc.Size = new System.Drawing.Size(93, 20);
            this.cbPc.TabIndex = 110;
            this.cbPc.MouseHover += new System.EventHandler(this.cbPc_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(25, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 151;
            this.label14.Text = "下载策略";
            // 
            // SiteBatchSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.下载);
            this.Controls.Add(this.groupBox1);
            this.Name = "SiteBatchSetting";
            this.Size = new System.Drawing.Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxSet.ResumeLayout(false);
            this.gbxSet.PerformLayout();
            this.下载.ResumeLayout(false);
            this.下载.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbCookie;
        private System.Windows.Forms.CheckBox cbIsDownFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUserAgent;
        private System.Windows.Forms.Button btnDownload;
        private System.ComponentModel.BackgroundWorker Bgw;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.GroupBox 下载;
        private System.Windows.Forms.Button bntBack;
        private System.Windows.Forms.ComboBox cbSimulation;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.ComboBox cbEncoding;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.CheckBox cbToOutSite;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbCds;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbSt;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cbTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbPc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnCu;
        private System.Windows.Forms.GroupBox gbxSet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnFoeld;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbxPage;
        private System.Windows.Forms.TextBox tbxDepth;
    }
}

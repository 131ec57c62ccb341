namespace Tool.MainForm
{
    internal partial class SiteImageSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label19 = new System.Windows.Forms.Label();
            this.cbxDownBg = new System.Windows.Forms.CheckBox();
            this.tbxSt = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbxSf = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbxHt = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbxHf = new System.Windows.Forms.TextBox();
            this.tbxWt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbxWf = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnFoeld = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbTo = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPn = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbDepth = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbInclude = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbExpUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.cbSimulation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCookie = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.Bgw = new System.ComponentModel.BackgroundWorker();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.下载 = new System.Windows.Forms.GroupBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bntBack = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCu = new System.Windows.Forms.Button();
            this.cbPc = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.下载.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cbxDownBg);
            this.groupBox1.Controls.Add(this.tbxSt);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.tbxSf);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.tbxHt);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.tbxHf);
            this.groupBox1.Controls.Add(this.tbxWt);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.tbxWf);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cbTo);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbPn);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbDepth);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbInclude);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbExpUrl);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbDomain);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(769, 221);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "整站图片下载";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Silver;
            this.label19.Location = new System.Drawing.Point(553, 196);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(161, 12);
            this.label19.TabIndex = 139;
            this.label19.Text = "下载后所有图片已做去重处理";
            // 
            // cbxDownBg
            // 
            this.cbxDownBg.AutoSize = true;
            this.cbxDownBg.Checked = true;
            this.cbxDownBg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDownBg.Location = new System.Drawing.Point(149, 192);
            this.cbxDownBg.Name = "cbxDownBg";
            this.cbxDownBg.Size = new System.Drawing.Size(120, 16);
            this.cbxDownBg.TabIndex = 138;
            this.cbxDownBg.Text = "是否下载背景图片";
            this.cbxDownBg.UseVisualStyleBackColor = true;
            // 
            // tbxSt
            // 
            this.tbxSt.Location = new System.Drawing.Point(698, 164);
            this.tbxSt.Name = "tbxSt";
            this.tbxSt.ReadOnly = true;
            this.tbxSt.Size = new System.Drawing.Size(45, 21);
            this.tbxSt.TabIndex = 137;
            this.tbxSt.Text = "200";
            this.tbxSt.MouseHover += new System.EventHandler(this.tbxSt_MouseHover);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(685, 167);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(11, 12);
            this.label17.TabIndex = 136;
            this.label17.Text = "-";
            // 
            // tbxSf
            // 
            this.tbxSf.Location = new System.Drawing.Point(636, 164);
            this.tbxSf.Name = "tbxSf";
            this.tbxSf.ReadOnly = true;
            this.tbxSf.Size = new System.Drawing.Size(45, 21);
            this.tbxSf.TabIndex = 135;
            this.tbxSf.Text = "0";
            this.tbxSf.MouseHover += new System.EventHandler(this.tbxSf_MouseHover);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(553, 168);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 134;
            this.label18.Text = "图片大小(Kb)";
            // 
            // tbxHt
            // 
            this.tbxHt.Location = new System.Drawing.Point(480, 189);
            this.tbxHt.Name = "tbxHt";
            this.tbxHt.ReadOnly = true;
            this.tbxHt.Size = new System.Drawing.Size(45, 21);
            this.tbxHt.TabIndex = 133;
            this.tbxHt.Text = "1000";
            this.tbxHt.MouseHover += new System.EventHandler(this.tbxHt_MouseHover);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(466, 193);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 132;
            this.label16.Text = "-";
            // 
            // tbxHf
            // 
            this.tbxHf.Location = new System.Drawing.Point(418, 189);
            this.tbxHf.Name = "tbxHf";
            this.tbxHf.ReadOnly = true;
            this.tbxHf.Size = new System.Drawing.Size(45, 21);
            this.tbxHf.TabIndex = 131;
            this.tbxHf.Text = "0";
            this.tbxHf.MouseHover += new System.EventHandler(this.tbxHf_MouseHover);
            // 
            // tbxWt
            // 
            this.tbxWt.Location = new System.Drawing.Point(480, 162);
            this.tbxWt.Name = "tbxWt";
            this.tbxWt.ReadOnly = true;
            this.tbxWt.Size = new System.Drawing.Size(45, 21);
            this.tbxWt.TabIndex = 130;
            this.tbxWt.Text = "1000";
            this.tbxWt.MouseHover += new System.EventHandler(this.tbxWt_MouseHover);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(466, 167);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 12);
            this.label11.TabIndex = 129;
            this.label11.Text = "-";
            // 
            // tbxWf
            // 
            this.tbxWf.Location = new System.Drawing.Point(418, 162);
            this.tbxWf.Name = "tbxWf";
            this.tbxWf.ReadOnly = true;
            this.tbxWf.Size = new System.Drawing.Size(45, 21);
            this.tbxWf.TabIndex = 128;
            this.tbxWf.Text = "0";
            this.tbxWf.MouseHover += new System.EventHandler(this.tbxWf_MouseHover);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(323, 194);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 127;
            this.label10.Text = "高度范围(像素)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(323, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 126;
            this.label7.Text = "宽度范围(像素)";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new System.Drawing.Font("宋体", 9F);
            this.btnFoeld.Location = new System.Drawing.Point(704, 131);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new System.Drawing.Size(40, 25);
            this.btnFoeld.TabIndex = 50;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            this.btnFoeld.Click += new System.EventHandler(this.btnFoeld_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 137);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 125;
            this.label15.Text = "保存地址";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(84, 134);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(614, 21);
            this.txtPath.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(282, 167);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 124;
            this.label12.Text = "秒";
            // 
            // cbTo
            // 
            this.cbTo.FormattingEnabled = true;
            this.cbTo.Location = new System.Drawing.Point(206, 163);
            this.cbTo.Name = "cbTo";
            this.cbTo.Size = new System.Drawing.Size(70, 20);
            this.cbTo.TabIndex = 110;
            this.cbTo.MouseHover += new System.EventHandler(this.cbTo_MouseHover);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(147, 167);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 122;
            this.label13.Text = "下载超时";
            // 
            // tbPn
            // 
            this.tbPn.Location = new System.Drawing.Point(84, 190);
            this.tbPn.Name = "tbPn";
            this.tbPn.ReadOnly = true;
            this.tbPn.Size = new System.Drawing.Size(45, 21);
            this.tbPn.TabIndex = 70;
            this.tbPn.Text = "500";
            this.tbPn.MouseHover += new System.EventHandler(this.tbPn_MouseHover);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 194);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 93;
            this.label9.Text = "最多页面";
            // 
            // tbDepth
            // 
            this.tbDepth.Location = new System.Drawing.Point(84, 162);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.ReadOnly = true;
            this.tbDepth.Size = new System.Drawing.Size(45, 21);
            this.tbDepth.TabIndex = 60;
            this.tbDepth.Text = "3";
            this.tbDepth.MouseHover += new System.EventHandler(this.tbDepth_MouseHover);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 166);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 91;
            this.label8.Text = "最大深度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "链接包含";
            // 
            // tbInclude
            // 
            this.tbInclude.Location = new System.Drawing.Point(84, 79);
            this.tbInclude.Name = "tbInclude";
            this.tbInclude.Size = new System.Drawing.Size(660, 21);
            this.tbInclude.TabIndex = 20;
            this.tbInclude.MouseHover += new System.EventHandler(this.tbInclude_MouseHover);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "下载网站";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(84, 23);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ReadOnly = true;
            this.tbUrl.Size = new System.Drawing.Size(660, 21);
            this.tbUrl.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "排除目录";
            // 
            // tbExpUrl
            // 
            this.tbExpUrl.Location = new System.Drawing.Point(84, 107);
            this.tbExpUrl.Name = "tbExpUrl";
            this.tbExpUrl.Size = new System.Drawing.Size(660, 21);
            this.tbExpUrl.TabIndex = 30;
            this.tbExpUrl.MouseHover += new System.EventHandler(this.tbExpUrl_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "域内下载";
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new System.Drawing.Point(84, 50);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new System.Drawing.Size(660, 21);
            this.tbDomain.TabIndex = 10;
            this.tbDomain.MouseHover += new System.EventHandler(this.tbDomain_MouseHover);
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
            this.cbSimulation.Location = new System.Drawing.Point(103, 88);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new System.Drawing.Size(111, 20);
            this.cbSimulation.TabIndex = 170;
            this.cbSimulation.SelectedIndexChanged += new System.EventHandler(this.cbSimulation_SelectedIndexChanged_1);
            this.cbSimulation.MouseHover += new System.EventHandler(this.cbSimulation_MouseHover);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "UserAgent";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new System.Drawing.Point(220, 88);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new System.Drawing.Size(523, 21);
            this.tbUserAgent.TabIndex = 180;
            this.tbUserAgent.MouseHover += new System.EventHandler(this.tbUserAgent_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cookie";
            // 
            // tbCookie
            // 
            this.tbCookie.Location = new System.Drawing.Point(103, 56);
            this.tbCookie.Name = "tbCookie";
            this.tbCookie.Size = new System.Drawing.Size(640, 21);
            this.tbCookie.TabIndex = 160;
            this.tbCookie.MouseHover += new System.EventHandler(this.tbCookie_MouseHover);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownload.Location = new System.Drawing.Point(593, 20);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(150, 30);
            this.btnDownload.TabIndex = 200;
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
            this.txtMsg.Location = new System.Drawing.Point(27, 77);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(716, 56);
            this.txtMsg.TabIndex = 1;
            // 
            // 下载
            // 
            this.下载.Controls.Add(this.lbTime);
            this.下载.Controls.Add(this.progressBar1);
            this.下载.Controls.Add(this.bntBack);
            this.下载.Controls.Add(this.btnDownload);
            this.下载.Controls.Add(this.txtMsg);
            this.下载.Location = new System.Drawing.Point(5, 368);
            this.下载.Name = "下载";
            this.下载.Size = new System.Drawing.Size(768, 149);
            this.下载.TabIndex = 2;
            this.下载.TabStop = false;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(360, 38);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(53, 12);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "00:00:00";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(27, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(716, 15);
            this.progressBar1.TabIndex = 3;
            // 
            // bntBack
            // 
            this.bntBack.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntBack.Location = new System.Drawing.Point(27, 20);
            this.bntBack.Name = "bntBack";
            this.bntBack.Size = new System.Drawing.Size(150, 30);
            this.bntBack.TabIndex = 190;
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
            this.groupBox2.Location = new System.Drawing.Point(5, 231);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(768, 131);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnCu
            // 
            this.btnCu.Location = new System.Drawing.Point(529, 20);
            this.btnCu.Name = "btnCu";
            this.btnCu.Size = new System.Drawing.Size(214, 26);
            this.btnCu.TabIndex = 150;
            this.btnCu.Text = "从浏览器中获取Cookie和UserAgent";
            this.btnCu.UseVisualStyleBackColor = true;
            this.btnCu.Click += new System.EventHandler(this.btnCu_Click);
            // 
            // cbPc
            // 
            this.cbPc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPc.FormattingEnabled = true;
            this.cbPc.Location = new System.Drawing.Point(103, 22);
            this.cbPc.Name = "cbPc";
            this.cbPc.Size = new System.Drawing.Size(111, 20);
            this.cbPc.TabIndex = 140;
            this.cbPc.MouseHover += new System.EventHandler(this.cbPc_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 61;
            this.label14.Text = "下载策略";
            // 
            // SiteImageSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.下载);
            this.Controls.Add(this.groupBox1);
            this.Name = "SiteImageSetting";
            this.Size = new System.Drawing.Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.下载.ResumeLayout(false);
            this.下载.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbExpUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbCookie;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUserAgent;
        private System.Windows.Forms.Button btnDownload;
        private System.ComponentModel.BackgroundWorker Bgw;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.GroupBox 下载;
        private System.Windows.Forms.Button bntBack;
        private System.Windows.Forms.ComboBox cbSimulation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbInclude;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbDepth;
        private System.Windows.Forms.TextBox tbPn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbTo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbPc;
        private System.Windows.Forms.Button btnCu;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnFoeld;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxWf;
        private System.Windows.Forms.TextBox tbxWt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbxHt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbxHf;
        private System.Windows.Forms.TextBox tbxSt;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbxSf;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox cbxDownBg;
        private System.Windows.Forms.Label label19;
    }
}

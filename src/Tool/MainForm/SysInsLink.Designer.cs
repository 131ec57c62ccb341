namespace Tool.MainForm
{
    partial class SysInsLink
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxLinks = new System.Windows.Forms.TextBox();
            this.btnLinks = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.chkAttr = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxLinks);
            this.groupBox1.Controls.Add(this.btnLinks);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nudCount);
            this.groupBox1.Controls.Add(this.chkAttr);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 170);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "插入链接";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "链接（txt文件，每行一条，格式：链接文字|网址）";
            // 
            // tbxLinks
            // 
            this.tbxLinks.Location = new System.Drawing.Point(41, 50);
            this.tbxLinks.Name = "tbxLinks";
            this.tbxLinks.Size = new System.Drawing.Size(399, 21);
            this.tbxLinks.TabIndex = 1;
            // 
            // btnLinks
            // 
            this.btnLinks.Location = new System.Drawing.Point(446, 47);
            this.btnLinks.Name = "btnLinks";
            this.btnLinks.Size = new System.Drawing.Size(87, 25);
            this.btnLinks.TabIndex = 2;
            this.btnLinks.Text = "选择txt文件";
            this.btnLinks.UseVisualStyleBackColor = true;
            this.btnLinks.Click += new System.EventHandler(this.btnLinks_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "每处插入条数：";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(160, 91);
            this.nudCount.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(80, 21);
            this.nudCount.TabIndex = 4;
            // 
            // chkAttr
            // 
            this.chkAttr.AutoSize = true;
            this.chkAttr.Location = new System.Drawing.Point(40, 130);
            this.chkAttr.Name = "chkAttr";
            this.chkAttr.Size = new System.Drawing.Size(200, 16);
            this.chkAttr.TabIndex = 5;
            this.chkAttr.Text = "插入的链接加上属性";
            this.chkAttr.UseVisualStyleBackColor = true;
            // 
            // SysInsLink
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysInsLink";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxLinks;
        private System.Windows.Forms.Button btnLinks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.CheckBox chkAttr;
    }
}

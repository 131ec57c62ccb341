namespace Tool.MainForm
{
    partial class SysDelCode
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
            this.tbxRegex = new System.Windows.Forms.TextBox();
            this.chkAds = new System.Windows.Forms.CheckBox();
            this.chkComment = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxRegex);
            this.groupBox1.Controls.Add(this.chkAds);
            this.groupBox1.Controls.Add(this.chkComment);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 360);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "删除代码";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "网页中与某行匹配的代码被删除（每行一条正则表达式）";
            // 
            // tbxRegex
            // 
            this.tbxRegex.Location = new System.Drawing.Point(15, 42);
            this.tbxRegex.Multiline = true;
            this.tbxRegex.Name = "tbxRegex";
            this.tbxRegex.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxRegex.Size = new System.Drawing.Size(550, 250);
            this.tbxRegex.TabIndex = 1;
            this.tbxRegex.WordWrap = false;
            // 
            // chkAds
            // 
            this.chkAds.AutoSize = true;
            this.chkAds.Location = new System.Drawing.Point(17, 305);
            this.chkAds.Name = "chkAds";
            this.chkAds.Size = new System.Drawing.Size(200, 16);
            this.chkAds.TabIndex = 2;
            this.chkAds.Text = "删除统计、广告代码";
            this.chkAds.UseVisualStyleBackColor = true;
            // 
            // chkComment
            // 
            this.chkComment.AutoSize = true;
            this.chkComment.Location = new System.Drawing.Point(17, 330);
            this.chkComment.Name = "chkComment";
            this.chkComment.Size = new System.Drawing.Size(200, 16);
            this.chkComment.TabIndex = 3;
            this.chkComment.Text = "删除HTML注释";
            this.chkComment.UseVisualStyleBackColor = true;
            // 
            // SysDelCode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysDelCode";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxRegex;
        private System.Windows.Forms.CheckBox chkAds;
        private System.Windows.Forms.CheckBox chkComment;
    }
}

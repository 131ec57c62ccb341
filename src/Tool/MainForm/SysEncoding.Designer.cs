namespace Tool.MainForm
{
    partial class SysEncoding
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
            this.chkDecode = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkDecode);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "编码转换";
            // 
            // chkDecode
            // 
            this.chkDecode.AutoSize = true;
            this.chkDecode.Location = new System.Drawing.Point(40, 35);
            this.chkDecode.Name = "chkDecode";
            this.chkDecode.Size = new System.Drawing.Size(300, 16);
            this.chkDecode.TabIndex = 0;
            this.chkDecode.Text = "网页中的HTML实体编码转为对应的文字";
            this.chkDecode.UseVisualStyleBackColor = true;
            // 
            // SysEncoding
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysEncoding";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDecode;
    }
}

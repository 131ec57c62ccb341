namespace Tool.MainForm
{
    partial class SysDefault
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
            this.cbNl = new System.Windows.Forms.ComboBox();
            this.chkIndex = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbU = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbP = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbNl);
            this.groupBox1.Controls.Add(this.chkIndex);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbU);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbP);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 180);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "系统设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "未下载的链接：";
            // 
            // cbNl
            // 
            this.cbNl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNl.Location = new System.Drawing.Point(170, 31);
            this.cbNl.Name = "cbNl";
            this.cbNl.Size = new System.Drawing.Size(200, 20);
            this.cbNl.TabIndex = 1;
            // 
            // chkIndex
            // 
            this.chkIndex.AutoSize = true;
            this.chkIndex.Location = new System.Drawing.Point(40, 65);
            this.chkIndex.Name = "chkIndex";
            this.chkIndex.Size = new System.Drawing.Size(200, 16);
            this.chkIndex.TabIndex = 2;
            this.chkIndex.Text = "首页文件名改为 index";
            this.chkIndex.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "网址大小写：";
            // 
            // cbU
            // 
            this.cbU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbU.Location = new System.Drawing.Point(170, 96);
            this.cbU.Name = "cbU";
            this.cbU.Size = new System.Drawing.Size(200, 20);
            this.cbU.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "页面中的路径：";
            // 
            // cbP
            // 
            this.cbP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbP.Location = new System.Drawing.Point(170, 131);
            this.cbP.Name = "cbP";
            this.cbP.Size = new System.Drawing.Size(200, 20);
            this.cbP.TabIndex = 6;
            // 
            // SysDefault
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysDefault";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbNl;
        private System.Windows.Forms.CheckBox chkIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbU;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbP;
    }
}

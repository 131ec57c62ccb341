namespace Tool.MainForm
{
    partial class SysQryRep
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
            this.label20 = new System.Windows.Forms.Label();
            this.btnKeywordsSelect = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.tbxKeywords = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.btnKeywordsSelect);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.tbxKeywords);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 114);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查找替换";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.LightGray;
            this.label20.Location = new System.Drawing.Point(111, 38);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(329, 12);
            this.label20.TabIndex = 66;
            this.label20.Text = "（txt文件，每行一条，格式：被替换关键词|替换后关键词）";
            // 
            // btnKeywordsSelect
            // 
            this.btnKeywordsSelect.Font = new System.Drawing.Font("宋体", 9F);
            this.btnKeywordsSelect.Location = new System.Drawing.Point(446, 55);
            this.btnKeywordsSelect.Name = "btnKeywordsSelect";
            this.btnKeywordsSelect.Size = new System.Drawing.Size(87, 25);
            this.btnKeywordsSelect.TabIndex = 65;
            this.btnKeywordsSelect.Text = "选择txt文件";
            this.btnKeywordsSelect.UseVisualStyleBackColor = true;
            this.btnKeywordsSelect.Click += new System.EventHandler(this.btnKeywordsSelect_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(38, 38);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 63;
            this.label21.Text = "选择数据源";
            // 
            // tbxKeywords
            // 
            this.tbxKeywords.Location = new System.Drawing.Point(41, 58);
            this.tbxKeywords.Name = "tbxKeywords";
            this.tbxKeywords.Size = new System.Drawing.Size(399, 21);
            this.tbxKeywords.TabIndex = 64;
            // 
            // SysQryRep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysQryRep";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnKeywordsSelect;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbxKeywords;
    }
}

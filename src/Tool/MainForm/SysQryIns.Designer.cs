namespace Tool.MainForm
{
    partial class SysQryIns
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
            this.tbxKeywords = new System.Windows.Forms.TextBox();
            this.btnKeywords = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxTexts = new System.Windows.Forms.TextBox();
            this.btnTexts = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbNum = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxKeywords);
            this.groupBox1.Controls.Add(this.btnKeywords);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbxTexts);
            this.groupBox1.Controls.Add(this.btnTexts);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbNum);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查找插入";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找的关键词（txt文件，每行一个）";
            // 
            // tbxKeywords
            // 
            this.tbxKeywords.Location = new System.Drawing.Point(41, 50);
            this.tbxKeywords.Name = "tbxKeywords";
            this.tbxKeywords.Size = new System.Drawing.Size(399, 21);
            this.tbxKeywords.TabIndex = 1;
            // 
            // btnKeywords
            // 
            this.btnKeywords.Location = new System.Drawing.Point(446, 47);
            this.btnKeywords.Name = "btnKeywords";
            this.btnKeywords.Size = new System.Drawing.Size(87, 25);
            this.btnKeywords.TabIndex = 2;
            this.btnKeywords.Text = "选择txt文件";
            this.btnKeywords.UseVisualStyleBackColor = true;
            this.btnKeywords.Click += new System.EventHandler(this.btnKeywords_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "插入的内容（txt文件，每行一条，随机选取）";
            // 
            // tbxTexts
            // 
            this.tbxTexts.Location = new System.Drawing.Point(41, 105);
            this.tbxTexts.Name = "tbxTexts";
            this.tbxTexts.Size = new System.Drawing.Size(399, 21);
            this.tbxTexts.TabIndex = 4;
            // 
            // btnTexts
            // 
            this.btnTexts.Location = new System.Drawing.Point(446, 102);
            this.btnTexts.Name = "btnTexts";
            this.btnTexts.Size = new System.Drawing.Size(87, 25);
            this.btnTexts.TabIndex = 5;
            this.btnTexts.Text = "选择txt文件";
            this.btnTexts.UseVisualStyleBackColor = true;
            this.btnTexts.Click += new System.EventHandler(this.btnTexts_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "每处插入个数：";
            // 
            // cbNum
            // 
            this.cbNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNum.Location = new System.Drawing.Point(160, 144);
            this.cbNum.Name = "cbNum";
            this.cbNum.Size = new System.Drawing.Size(120, 20);
            this.cbNum.TabIndex = 7;
            // 
            // SysQryIns
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysQryIns";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxKeywords;
        private System.Windows.Forms.Button btnKeywords;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxTexts;
        private System.Windows.Forms.Button btnTexts;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbNum;
    }
}

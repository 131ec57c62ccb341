namespace Tool.MainForm
{
    partial class SysRun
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
            this.label6 = new System.Windows.Forms.Label();
            this.btnProg = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxProg = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnProg);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbxProg);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(579, 108);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "运行程序";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(347, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 12);
            this.label6.TabIndex = 32;
            this.label6.Text = "（exe/bat程序）";
            // 
            // btnProg
            // 
            this.btnProg.Font = new System.Drawing.Font("宋体", 9F);
            this.btnProg.Location = new System.Drawing.Point(448, 55);
            this.btnProg.Name = "btnProg";
            this.btnProg.Size = new System.Drawing.Size(87, 25);
            this.btnProg.TabIndex = 31;
            this.btnProg.Text = "选择运行程序";
            this.btnProg.UseVisualStyleBackColor = true;
            this.btnProg.Click += new System.EventHandler(this.btnProg_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "选择运行的程序";
            // 
            // tbxProg
            // 
            this.tbxProg.Location = new System.Drawing.Point(41, 58);
            this.tbxProg.Name = "tbxProg";
            this.tbxProg.Size = new System.Drawing.Size(401, 21);
            this.tbxProg.TabIndex = 30;
            // 
            // SysRun
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysRun";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnProg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxProg;
    }
}

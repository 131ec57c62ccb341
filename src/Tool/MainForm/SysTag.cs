/*
 * A WinForms control for editing three lists of "name:attribute" tag entries, one multiline box
 * per TagKind (I, O and P). InitData fills the boxes from a SpecialTagSet's C1 list, sorting
 * entries into boxes by C2. SetValue validates the boxes through ValidateLines and, only when all
 * three pass, replaces C1 with newly built entries. The add button builds a single entry from the
 * name and attribute fields and appends it to the box chosen by the checked radio button. Both the
 * add button and the validation accept a line only when it matches Reg.
 */
using DwrUi.Forms;
using DwrUtility;
using MassTransit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tool.Common;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    internal class SysTag : UserControl, IUrlHandler
    {
        /// <summary>
        /// A null C1 leaves all three boxes empty. Entries whose C2 is not I, O or P are never
        /// shown, so a later SetValue on the same set drops them, because SetValue replaces C1
        /// wholesale.
        /// </summary>
        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var st = (SysTag)t;
            var tags = m.C1 ?? [];
            st.txtA.Lines = [.. tags.Where(p => p.C2 == TagKind.I).Select(p => p.C3)];
            st.txtImg.Lines = [.. tags.Where(p => p.C2 == TagKind.O).Select(p => p.C3)];
            st.txtScript.Lines = [.. tags.Where(p => p.C2 == TagKind.P).Select(p => p.C3)];
        };

        /// <summary>
        /// The boxes are checked in a fixed order: anchors, then images, then scripts. The first
        /// failure is returned and m.C1 is left untouched. Each successful call gives every entry a
        /// new NewId.NextGuid, so entry ids change on every save.
        /// </summary>
        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var st = (SysTag)t;
            var anchors = ValidateLines(st.txtA);
            if (!anchors.IsEnabled) return anchors.Result;
            var images = ValidateLines(st.txtImg);
            if (!images.IsEnabled) return images.Result;
            var scripts = ValidateLines(st.txtScript);
            if (!scripts.IsEnabled) return scripts.Result;
            List<SpecialTag> tags = [];
            tags.AddRange(anchors.List.Select(p => new SpecialTag { C2 = TagKind.I, C3 = p, C1 = NewId.NextGuid() }));
            tags.AddRange(images.List.Select(p => new SpecialTag { C2 = TagKind.O, C3 = p, C1 = NewId.NextGuid() }));
            tags.AddRange(scripts.List.Select(p => new SpecialTag { C2 = TagKind.P, C3 = p, C1 = NewId.NextGuid() }));
            m.C1 = tags;
            return new ValidationResult();
        };

        public SysTag()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that the child controls are already in the
            // collection.
            this.Controls.AddTip();
        }

        /// <summary>
        /// The returned CrawlSettings uses IsEnabled as the pass flag. A single line that does not
        /// match rejects the whole box, and the failing result carries that TextBox so the caller
        /// can point at it. An empty or all-blank box passes with an empty List.
        /// </summary>
        static CrawlSettings ValidateLines(TextBox tbx)
        {
            // Blank lines are dropped and the rest are trimmed before removing duplicates, so "
            // a:href " and "a:href" count as one entry under TextComparers.IgnoreCaseComparer.
            var lines = tbx.Lines.Where(p => !p.IsWhiteSpace()).Select(p => p.Trim()).Distinct(ComparerOptions.IgnoreCaseComparer).ToList();
            if (lines.Where(p => !Reg.IsMatch(p)).ToList().Count > 0)
            {
                return new()
                {
                    IsEnabled = false,
                    Result = new(Hints.BadTagLines) { InputTextBox = tbx },
                };
            }
            return new()
            {
                IsEnabled = true,
                List = lines,
            };
        }

        private static readonly string NameStr = TagPatterns.TagNamePattern;
        private static readonly string AttrStr = TagPatterns.AttributePattern;
        /// <summary>
        /// Reg joins the two pattern strings around a colon, which matches the "name:attr" form
        /// that btnAdd_Click writes. RegName and RegAttr check each half on its own before the
        /// halves are joined.
        /// </summary>
        internal static readonly Regex RegName = new(NameStr, ComparerOptions.IgnoreCaseSinglelineOptions);
        internal static readonly Regex RegAttr = new(AttrStr, ComparerOptions.IgnoreCaseSinglelineOptions);
        internal static readonly Regex Reg = new(NameStr + ":" + AttrStr, ComparerOptions.IgnoreCaseSinglelineOptions);

        /// <summary>
        /// The checks run in order: empty name, name pattern, empty attribute, attribute pattern.
        /// Each failure shows a toast, returns focus to the offending field and stops before the
        /// later checks run.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var tagName = txtTagName.Text.Trim();
            if (tagName.IsWhiteSpace())
            {
                Toast.MakeText(this.ParentForm, Alerts.EnterTagName, 500).ShowDialog();
                txtTagName.Focus();
                return;
            }
            if (!RegName.IsMatch(tagName))
            {
                Toast.MakeText(this.ParentForm, Alerts.BadTagName + tagName, 500).ShowDialog();
                txtTagName.Select();
                return;
            }
            var tagAttr = txtTagAttr.Text.Trim();
            if (tagAttr.IsWhiteSpace())
            {
                Toast.MakeText(this.ParentForm, Alerts.EnterTagAttribute, 500).ShowDialog();
                txtTagAttr.Focus();
                return;
            }
            if (!RegAttr.IsMatch(tagAttr))
            {
                Toast.MakeText(this.ParentForm, Alerts.BadTagAttribute + tagAttr, 500).ShowDialog();
                txtTagAttr.Select();
                return;
            }
            // If no radio button is checked, txtList stays null and nothing is added, and both
            // input fields keep their text. rbnA starts out checked.
            TextBox? txtList = null;
            if (rbnA.Checked)
            {
                txtList = txtA;
            }
            else if (rbnImg.Checked)
            {
                txtList = txtImg;
            }
            else if (rbnScript.Checked)
            {
                txtList = txtScript;
            }
            if (txtList != null)
            {
                // Blank lines and lines that fail Reg are silently removed from the box on every
                // add. Unlike ValidateLines, the lines are not trimmed here.
                var lines = txtList.Lines.Where(p => !p.IsWhiteSpace() && Reg.IsMatch(p)).ToList();
                lines.Add(tagName + ":" + tagAttr);
                // Distinct keeps the first occurrence, so adding "A:HREF" when "a:href" is already
                // listed keeps the existing line and leaves the box unchanged.
                txtList.Lines = [.. lines.Distinct(ComparerOptions.IgnoreCaseComparer)];
                txtTagName.Text = "";
                txtTagAttr.Text = "";
                txtTagName.Focus();
            }
        }

        /// <summary>
        /// Ctrl+A selects the whole list in this box. The other two lists have matching handlers.
        /// </summary>
        private void txtA_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtA.SelectAll();
            }
        }

        private void txtImg_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtImg.SelectAll();
            }
        }

        private void txtScript_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtScript.SelectAll();
            }
        }

        /// <summary>
        /// Each box shows its own hint through the shared ToolTips.Object.
        /// </summary>
        private void txtA_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, Hints.HyperlinkTagsHint);
        }

        private void txtImg_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, Hints.ImageTagsHint);
        }

        private void txtScript_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, Hints.ScriptTagsHint);
        }

        /// <summary>
        /// The designer components container is released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); }; base.Dispose(disposing); }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new(typeof(SysTag));
            groupBox4 = new GroupBox();
            label7 = new Label();
            linkLabel1 = new LinkLabel();
            btnAdd = new Button();
            rbnScript = new RadioButton();
            rbnImg = new RadioButton();
            label6 = new Label();
            label5 = new Label();
            rbnA = new RadioButton();
            pictureBox1 = new PictureBox();
            panel1 = new Panel();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            txtTagName = new TextBox();
            txtTagAttr = new TextBox();
            groupBox3 = new GroupBox();
            txtScript = new TextBox();
            groupBox2 = new GroupBox();
            txtImg = new TextBox();
            groupBox1 = new GroupBox();
            txtA = new TextBox();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(linkLabel1);
            groupBox4.Controls.Add(btnAdd);
            groupBox4.Controls.Add(rbnScript);
            groupBox4.Controls.Add(rbnImg);
            groupBox4.Controls.Add(label6);
            groupBox4.Controls.Add(label5);
            groupBox4.Controls.Add(rbnA);
            groupBox4.Controls.Add(pictureBox1);
            groupBox4.Controls.Add(panel1);
            groupBox4.Location = new Point(3, 3);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(580, 186);
            groupBox4.TabIndex = 105;
            groupBox4.TabStop = false;
            groupBox4.Text = "添加特殊标签";
            // 
            // label7
            // 
            label7.Font = new Font("Consolas", 7.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.ForeColor = Color.DarkGray;
            label7.Location = new Point(124, 101);
            label7.Name = "label7";
            label7.Size = new Size(388, 12);
            label7.TabIndex = 15;
            label7.Text = "例如：<a href=\"https://www.sample-site.example/\">eldavia</a>，标签名a，标签属性href";
            // 
            // linkLabel1
            // 
            linkLabel1.ActiveLinkColor = Color.Gray;
            linkLabel1.Cursor = Cursors.Default;
            linkLabel1.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel1.LinkColor = Color.DarkGray;
            linkLabel1.Location = new Point(367, 19);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(203, 18);
            linkLabel1.TabIndex = 14;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "提示：添加特殊标签越多越影响效率";
            linkLabel1.VisitedLinkColor = Color.DarkGray;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(126, 148);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(111, 28);
            btnAdd.TabIndex = 60;
            btnAdd.Text = "添加";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // rbnScript
            // 
            rbnScript.AutoSize = true;
            rbnScript.Location = new Point(292, 122);
            rbnScript.Name = "rbnScript";
            rbnScript.Size = new Size(71, 16);
            rbnScript.TabIndex = 50;
            rbnScript.TabStop = true;
            rbnScript.Text = "脚本标签";
            rbnScript.UseVisualStyleBackColor = true;
            // 
            // rbnImg
            // 
            rbnImg.AutoSize = true;
            rbnImg.Location = new Point(215, 122);
            rbnImg.Name = "rbnImg";
            rbnImg.Size = new Size(71, 16);
            rbnImg.TabIndex = 40;
            rbnImg.TabStop = true;
            rbnImg.Text = "图片标签";
            rbnImg.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.Location = new Point(67, 123);
            label6.Name = "label6";
            label6.Size = new Size(56, 17);
            label6.TabIndex = 10;
            label6.Text = "隶属于：";
            // 
            // label5
            // 
            label5.Location = new Point(19, 75);
            label5.Name = "label5";
            label5.Size = new Size(104, 17);
            label5.TabIndex = 9;
            label5.Text = "输入标签和属性：";
            // 
            // rbnA
            // 
            rbnA.AutoSize = true;
            rbnA.Checked = true;
            rbnA.Location = new Point(126, 122);
            rbnA.Name = "rbnA";
            rbnA.Size = new Size(83, 16);
            rbnA.TabIndex = 30;
            rbnA.TabStop = true;
            rbnA.Text = "超链接标签";
            rbnA.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(146, 21);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(120, 38);
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(30, 30, 30);
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtTagName);
            panel1.Controls.Add(txtTagAttr);
            panel1.ForeColor = Color.White;
            panel1.Location = new Point(126, 63);
            panel1.Name = "panel1";
            panel1.Size = new Size(386, 38);
            panel1.TabIndex = 6;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.FromArgb(110, 123, 142);
            label4.Location = new Point(364, 10);
            label4.Name = "label4";
            label4.Size = new Size(14, 14);
            label4.TabIndex = 7;
            label4.Text = ">";
            // 
            // label3
            // 
            label3.Font = new Font("Consolas", 9F);
            label3.ForeColor = Color.FromArgb(169, 124, 105);
            label3.Location = new Point(149, 10);
            label3.Margin = new System.Windows.Forms.Padding(0);
            label3.Name = "label3";
            label3.Size = new Size(217, 17);
            label3.TabIndex = 6;
            label3.Text = "\"超链接地址|图片地址|脚本地址\"";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Consolas", 9F);
            label2.ForeColor = Color.FromArgb(212, 212, 212);
            label2.Location = new Point(140, 10);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.Name = "label2";
            label2.Size = new Size(14, 14);
            label2.TabIndex = 5;
            label2.Text = "=";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Consolas", 9F);
            label1.ForeColor = Color.FromArgb(110, 123, 142);
            label1.Location = new Point(4, 9);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            label1.Size = new Size(14, 14);
            label1.TabIndex = 2;
            label1.Text = "<";
            // 
            // txtTagName
            // 
            txtTagName.Font = new Font("Georgia", 9F);
            txtTagName.ForeColor = Color.Black;
            txtTagName.Location = new Point(18, 6);
            txtTagName.Margin = new System.Windows.Forms.Padding(0);
            txtTagName.Name = "txtTagName";
            txtTagName.Size = new Size(48, 21);
            txtTagName.TabIndex = 10;
            // 
            // txtTagAttr
            // 
            txtTagAttr.Font = new Font("Georgia", 9F);
            txtTagAttr.ForeColor = Color.Black;
            txtTagAttr.Location = new Point(76, 6);
            txtTagAttr.Margin = new System.Windows.Forms.Padding(0);
            txtTagAttr.Name = "txtTagAttr";
            txtTagAttr.Size = new Size(63, 21);
            txtTagAttr.TabIndex = 20;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(txtScript);
            groupBox3.Location = new Point(391, 195);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(192, 155);
            groupBox3.TabIndex = 104;
            groupBox3.TabStop = false;
            groupBox3.Text = "脚本标签";
            // 
            // txtScript
            // 
            txtScript.Location = new Point(7, 20);
            txtScript.Multiline = true;
            txtScript.Name = "txtScript";
            txtScript.ScrollBars = ScrollBars.Vertical;
            txtScript.Size = new Size(179, 128);
            txtScript.TabIndex = 90;
            txtScript.MouseHover += txtScript_MouseHover;
            txtScript.PreviewKeyDown += txtScript_PreviewKeyDown;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtImg);
            groupBox2.Location = new Point(197, 195);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(188, 155);
            groupBox2.TabIndex = 103;
            groupBox2.TabStop = false;
            groupBox2.Text = "图片标签";
            // 
            // txtImg
            // 
            txtImg.Location = new Point(6, 20);
            txtImg.Multiline = true;
            txtImg.Name = "txtImg";
            txtImg.ScrollBars = ScrollBars.Vertical;
            txtImg.Size = new Size(175, 128);
            txtImg.TabIndex = 80;
            txtImg.MouseHover += txtImg_MouseHover;
            txtImg.PreviewKeyDown += txtImg_PreviewKeyDown;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtA);
            groupBox1.Location = new Point(3, 195);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(188, 155);
            groupBox1.TabIndex = 102;
            groupBox1.TabStop = false;
            groupBox1.Text = "超链接标签";
            // 
            // txtA
            // 
            txtA.Location = new Point(6, 20);
            txtA.Multiline = true;
            txtA.Name = "txtA";
            txtA.ScrollBars = ScrollBars.Vertical;
            txtA.Size = new Size(176, 128);
            txtA.TabIndex = 70;
            txtA.MouseHover += txtA_MouseHover;
            txtA.PreviewKeyDown += txtA_PreviewKeyDown;
            // 
            // SysTag
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "SysTag";
            Size = new Size(586, 396);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private IContainer? components;
        private GroupBox groupBox4;
        private Label label7;
        private LinkLabel linkLabel1;
        private Button btnAdd;
        private RadioButton rbnScript;
        private RadioButton rbnImg;
        private Label label6;
        private Label label5;
        private RadioButton rbnA;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtTagName;
        private TextBox txtTagAttr;
        private GroupBox groupBox3;
        private TextBox txtScript;
        private GroupBox groupBox2;
        private TextBox txtImg;
        private GroupBox groupBox1;
        private TextBox txtA;
        /// <summary>
        /// The interface's Name is mapped straight onto the control's Name property.
        /// </summary>
        string IUrlHandler.Name { get => this.Name; set => this.Name = value; }
    }
}

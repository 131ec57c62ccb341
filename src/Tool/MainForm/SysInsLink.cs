using System;
using System.IO;
using System.Windows.Forms;
using DwrUtility;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 插入链接：链接文件 F1（每行 文字|网址）、每处插入条数 F2、链接加属性 F3
    /// </summary>
    internal partial class SysInsLink : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var @this = (SysInsLink)t;
            @this.tbxLinks.Text = m.F1;
            @this.nudCount.Value = m.F2;
            @this.chkAttr.Checked = m.F3;
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysInsLink)t;
            var f1 = @this.tbxLinks.Text.Trim();
            if (!f1.IsWhiteSpace() && !File.Exists(f1))
            {
                return new ValidationResult(Hints.FileMissing) { InputTextBox = @this.tbxLinks };
            }
            m.F1 = f1;
            m.F2 = (int)@this.nudCount.Value;
            m.F3 = @this.chkAttr.Checked;
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysInsLink()
        {
            InitializeComponent();

            Controls.AddTip();
        }
        #endregion

        #region 按钮单击
        private void btnLinks_Click(object sender, EventArgs e)
        {
            tbxLinks.Sel(Hints.SelectTxtFile, Hints.TxtFileFilter);
        }
        #endregion
    }
}

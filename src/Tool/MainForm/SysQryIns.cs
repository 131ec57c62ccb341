using System;
using System.IO;
using System.Windows.Forms;
using DwrUtility;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 查找插入：关键词文件 D1、插入内容文件 D2、每处插入个数 D3
    /// </summary>
    internal partial class SysQryIns : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var @this = (SysQryIns)t;
            @this.tbxKeywords.Text = m.D1;
            @this.tbxTexts.Text = m.D2;
            @this.cbNum.SelectedValue = m.D3.ToString();
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysQryIns)t;
            var d1 = @this.tbxKeywords.Text.Trim();
            var d2 = @this.tbxTexts.Text.Trim();
            // As in SysQryRep, each path is empty or names an existing file; nothing is stored on
            // failure.
            if (!d1.IsWhiteSpace() && !File.Exists(d1))
            {
                return new ValidationResult(Hints.FileMissing) { InputTextBox = @this.tbxKeywords };
            }
            if (!d2.IsWhiteSpace() && !File.Exists(d2))
            {
                return new ValidationResult(Hints.FileMissing) { InputTextBox = @this.tbxTexts };
            }
            m.D1 = d1;
            m.D2 = d2;
            m.D3 = Convert.ToInt32(@this.cbNum.SelectedValue);
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysQryIns()
        {
            InitializeComponent();
            cbNum.SetNum();

            Controls.AddTip();
        }
        #endregion

        #region 按钮单击
        private void btnKeywords_Click(object sender, EventArgs e)
        {
            tbxKeywords.Sel(Hints.SelectTxtFile, Hints.TxtFileFilter);
        }

        private void btnTexts_Click(object sender, EventArgs e)
        {
            tbxTexts.Sel(Hints.SelectTxtFile, Hints.TxtFileFilter);
        }
        #endregion
    }
}

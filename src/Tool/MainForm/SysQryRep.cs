/*
 * Settings page for the find-and-replace step that holds one path to a txt keywords file. The
 * settings dialog shows the stored E1 through InitData, then validates the box and writes it back
 * through SetValue.
 */
using System;
using System.Windows.Forms;
using Tool.MainForm.Entity;
using Tool.Models;
using DwrUtility;
using System.IO;
using Tool.Common;

namespace Tool.MainForm
{
    internal partial class SysQryRep : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            // The delegates are shared lambdas, so the page arrives as t and has to be cast back
            // to reach its text box.
            var @this = (SysQryRep)t;
            @this.tbxKeywords.Text = m.E1;
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysQryRep)t;
            var e1 = @this.tbxKeywords.Text.Trim();
            // A blank path passes and is stored as empty. A non-blank path must name an existing
            // file; otherwise E1 is left unchanged and the failure points at this box so the
            // dialog can focus it.
            if (!e1.IsWhiteSpace() && !File.Exists(e1))
            {
                return new ValidationResult(Hints.FileMissing) { InputTextBox = @this.tbxKeywords };
            }
            m.E1 = e1;
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysQryRep()
        {
            InitializeComponent();

            Controls.AddTip();
        }
        #endregion
        #region 方法

        #region 按钮单击
        private void btnKeywordsSelect_Click(object sender, EventArgs e)
        {
            tbxKeywords.Sel(Hints.SelectTxtFile, Hints.TxtFileFilter);
        }

        #endregion

        #endregion
    }
}

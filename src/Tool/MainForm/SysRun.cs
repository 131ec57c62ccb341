/*
 * Settings page for the run-program step that holds one path to an exe or bat file. The settings
 * dialog fills the box from I1 through InitData and validates it and copies it back through
 * SetValue.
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
    internal partial class SysRun : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            // The lambda has no bound instance, so the page is passed in as t and cast back.
            var @this = (SysRun)t;
            @this.tbxProg.Text = m.I1;
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysRun)t;
            var i1 = @this.tbxProg.Text.Trim();
            // An empty box is accepted and clears I1. A non-blank path that names no existing file
            // fails, leaves I1 as it was and hands back the box for focusing.
            if (!i1.IsWhiteSpace() && !File.Exists(i1))
            {
                return new ValidationResult(RunProgramTexts.ProgramMissing) { InputTextBox = @this.tbxProg };
            }
            m.I1 = i1;
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysRun()
        {
            InitializeComponent();

            Controls.AddTip();
        }
        #endregion
        #region 方法

        #region 按钮单击
        private void btnProg_Click(object sender, EventArgs e)
        {
            tbxProg.Sel(RunProgramTexts.SelectProgram, RunProgramTexts.ProgramFilter);
        }
        #endregion

        #endregion
    }
}

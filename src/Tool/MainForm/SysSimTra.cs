using System;
using System.Windows.Forms;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 简繁互译：转换方式 H1（0 不改动，1/2 首页/整站简转繁，3/4 首页/整站繁转简）
    /// </summary>
    internal partial class SysSimTra : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            ((SysSimTra)t).cbMode.SelectedValue = m.H1.ToString();
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            m.H1 = Convert.ToInt32(((SysSimTra)t).cbMode.SelectedValue);
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysSimTra()
        {
            InitializeComponent();
            cbMode.SetFc();

            Controls.AddTip();
        }
        #endregion
    }
}

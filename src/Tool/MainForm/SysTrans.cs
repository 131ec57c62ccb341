using System;
using System.Windows.Forms;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 英中翻译：翻译版本 H2（0 不翻译，1..3 每秒 1/10/100 个）
    /// </summary>
    internal partial class SysTrans : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            ((SysTrans)t).cbMode.SelectedValue = m.H2.ToString();
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            m.H2 = Convert.ToInt32(((SysTrans)t).cbMode.SelectedValue);
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysTrans()
        {
            InitializeComponent();
            cbMode.SetFy();

            Controls.AddTip();
        }
        #endregion
    }
}

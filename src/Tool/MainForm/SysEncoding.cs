using System;
using System.Windows.Forms;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 编码转换：网页中的 HTML 实体编码转为字符（IsMaskExcludedTerms）
    /// </summary>
    internal partial class SysEncoding : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            ((SysEncoding)t).chkDecode.Checked = m.IsMaskExcludedTerms;
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            m.IsMaskExcludedTerms = ((SysEncoding)t).chkDecode.Checked;
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysEncoding()
        {
            InitializeComponent();

            Controls.AddTip();
        }
        #endregion
    }
}

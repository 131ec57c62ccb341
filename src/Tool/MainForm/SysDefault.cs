using System;
using System.Windows.Forms;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 系统设置：未下载链接的填充 A9、首页文件名 B3、网址大小写、相对/绝对路径
    /// </summary>
    internal partial class SysDefault : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var @this = (SysDefault)t;
            @this.cbNl.SelectedValue = m.A9.ToString();
            @this.chkIndex.Checked = m.B3;
            @this.cbU.SelectedValue = m.IsAnalyseCaseSensitive ? "1" : "0";
            @this.cbP.SelectedValue = m.IsOld ? "1" : "0";
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysDefault)t;
            m.A9 = Convert.ToInt32(@this.cbNl.SelectedValue);
            m.B3 = @this.chkIndex.Checked;
            m.IsAnalyseCaseSensitive = (string)@this.cbU.SelectedValue == "1";
            m.IsOld = (string)@this.cbP.SelectedValue == "1";
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysDefault()
        {
            InitializeComponent();
            cbNl.SetNl();
            cbU.SetU();
            cbP.SetP();

            Controls.AddTip();
        }
        #endregion
    }
}

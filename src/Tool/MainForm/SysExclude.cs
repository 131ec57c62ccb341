using System;
using System.Linq;
using System.Windows.Forms;
using DwrUtility;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 排除文件：不下载的文件 J2（每行一个扩展名或网址片段）、图片下载方式 J1
    /// </summary>
    internal partial class SysExclude : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var @this = (SysExclude)t;
            @this.tbxFiles.Text = m.J2;
            @this.cbImg.SelectedValue = m.J1.ToString();
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysExclude)t;
            m.J2 = string.Join("\r\n", @this.tbxFiles.Lines.Where(p => !p.IsWhiteSpace()).Select(p => p.Trim()));
            m.J1 = Convert.ToInt32(@this.cbImg.SelectedValue);
            return new ValidationResult();
        };
        #endregion

        #region 构造函数

        public SysExclude()
        {
            InitializeComponent();
            cbImg.SetImg();

            Controls.AddTip();
        }
        #endregion
    }
}

using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DwrUtility;
using Tool.MainForm.Entity;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 删除代码：每行一条正则 G1，删除统计广告代码 G2，删除注释 G3
    /// </summary>
    internal partial class SysDelCode : UserControl, IUrlHandler
    {
        #region 属性

        public Action<IUrlHandler, SpecialTagSet, bool> InitData { get; set; } = (t, m, b) =>
        {
            var @this = (SysDelCode)t;
            @this.tbxRegex.Text = m.G1;
            @this.chkAds.Checked = m.G2;
            @this.chkComment.Checked = m.G3;
        };

        public Func<IUrlHandler, SpecialTagSet, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var @this = (SysDelCode)t;
            var r = CheckLines(@this.tbxRegex, out var g1);
            if (!r.Ok)
            {
                return r;
            }
            m.G1 = g1;
            m.G2 = @this.chkAds.Checked;
            m.G3 = @this.chkComment.Checked;
            return r;
        };
        #endregion

        #region 构造函数

        public SysDelCode()
        {
            InitializeComponent();

            Controls.AddTip();
        }
        #endregion

        /// <summary>
        /// 每个非空行须是有效的正则；通过时给出以 CRLF 连接的各行，否则返回该框以便聚焦
        /// </summary>
        static ValidationResult CheckLines(TextBox tbx, out string text)
        {
            var lines = tbx.Lines.Where(p => !p.IsWhiteSpace()).Select(p => p.Trim()).ToList();
            text = string.Join("\r\n", lines);
            foreach (var l in lines)
            {
                var p = new RegexPattern { Text = l };
                try
                {
                    p.Regex = new Regex(l);
                }
                catch (ArgumentException)
                {
                    return new ValidationResult("正则表达式有误：" + p.Text) { InputTextBox = tbx };
                }
            }
            return new ValidationResult();
        }
    }
}

// Stand-in for DwrUi.Forms.BaseForm (outside UI library, not served by any registry):
// a Form whose DragSize says whether the user may resize it by dragging its border.
using System.Windows.Forms;

namespace DwrUi.Forms
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 是否可拖动边框改变大小
        /// </summary>
        public bool DragSize
        {
            get => FormBorderStyle == FormBorderStyle.Sizable;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        }
    }
}

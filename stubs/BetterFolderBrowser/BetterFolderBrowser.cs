// Stand-in for WK.Libraries.BetterFolderBrowserNS.BetterFolderBrowser (outside folder dialog, not
// served by any registry): the members the panels call, on the WinForms FolderBrowserDialog.
using System.Windows.Forms;

namespace WK.Libraries.BetterFolderBrowserNS
{
    /// <summary>
    /// 选择文件夹对话框
    /// </summary>
    public class BetterFolderBrowser
    {
        /// <summary>对话框的说明文字</summary>
        public string Title { get; set; }

        /// <summary>打开时所在的文件夹</summary>
        public string RootFolder { get; set; }

        /// <summary>是否可多选；FolderBrowserDialog 只选一个文件夹</summary>
        public bool Multiselect { get; set; }

        /// <summary>选中的文件夹</summary>
        public string[] SelectedFolders { get; private set; } = new string[0];

        public DialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = RootFolder ?? "" })
            {
                var result = dialog.ShowDialog();
                SelectedFolders = result == DialogResult.OK && dialog.SelectedPath != ""
                    ? new[] { dialog.SelectedPath }
                    : new string[0];
                return result;
            }
        }
    }
}

/*
 * Options dialog that builds a tree of setting sections, each backed by a page control, and shows
 * one page at a time in panel1. InitData creates the pages and tree before the constructor adds
 * them, and Reload fills every page from the store and publishes the result to
 * RuntimeState.AppConfig. Saving asks each page in turn to validate and copy its inputs into the
 * settings object. It stops at the first failure and jumps to that page, and the object is stored
 * and reloaded only when every page passes.
 */
using System.Windows.Forms;
using Tool.DataAccess;
using Tool.MainForm.Entity;
using Tool.Models;
using System;
using System.Collections.Generic;
using DwrUi.Forms;
using System.Drawing;
using DwrUtility;
using System.Linq;
using Tool.Common;

namespace Tool.MainForm
{
    partial class SysSetting : BaseForm
    {

        /// <summary>
        /// The highlighted node. btnOk_Click compares its Name with a failing page's Name so it
        /// does not re-show a page already in view.
        /// </summary>
        TreeNode SelectedNode { get; set; }

        #region 属性

        public List<IUrlHandler> UserControls { get; set; }

        public TreeNode[] TreeRoots { get; set; }

        /// <summary>
        /// Each page is created once. A group node reuses its first child's page, so the group and
        /// that child point at the same control.
        /// </summary>
        void InitData()
        {
            var nSysDefault = new SysDefault();
            var nSysTag = new SysTag();
            var nSysExclude = new SysExclude();
            var nSysEncoding = new SysEncoding();
            var nSysQryIns = new SysQryIns();
            var nSysQryRep = new SysQryRep();
            var nSysInsLink = new SysInsLink();
            var nSysDelCode = new SysDelCode();
            var nSysSimTra = new SysSimTra();
            var nSysTrans = new SysTrans();
            var nSysRun = new SysRun();

            var nodes = new List<ContentNode>
            {
               CreateNode(nSysDefault,"系统设置"),
               CreateNode(nSysTag,"下载设置",new List<ContentNode>
               {
                   CreateNode(nSysTag,"特殊标签"),
                   CreateNode(nSysExclude, "排除文件"),
               }),
               CreateNode(nSysEncoding,"修改代码",new List<ContentNode>
               {
                   CreateNode(nSysEncoding, "编码转换"),
                   CreateNode(nSysQryIns, "查找插入"),
                   CreateNode(nSysQryRep, "查找替换"),
                   CreateNode(nSysInsLink, "插入链接"),
                   CreateNode(nSysDelCode, "删除代码"),
               }),
               CreateNode(nSysSimTra,"网页翻译",new List<ContentNode>
               {
                   CreateNode(nSysSimTra, "简繁互译"),
                   CreateNode(nSysTrans, "英中翻译"),
               }),
               CreateNode(nSysRun,"执行完毕",new List<ContentNode>
               {
                   CreateNode(nSysRun, "运行程序"),
               }),

            };
            // Generate turns the ContentNode tree into the TreeView roots and the page list that
            // every later loop works from.
            TreeNodeHelper.Generate(nodes, out var roots, out var ucs);
            TreeRoots = roots;
            UserControls = ucs;
        }

        #endregion

        #region 构造函数
        public SysSetting()
        {
            InitializeComponent();

            InitData();

            // InitData must run first, because TreeRoots and UserControls stay null until it
            // returns.
            tv.Nodes.AddRange(TreeRoots);

            // A click looks the node up by full path, because a group and its first child can
            // carry the same page name.
            tv.NodeMouseClick += (sender, e) =>
            {
                ShowSection(e.Node.Name, e.Node.FullPath);
            };

            tv.ItemHeight = 22;

            for (int i = 0; i < UserControls.Count; i++)
            {
                var uc = (UserControl)UserControls[i];
                // Only the first page starts visible. ShowSection later switches pages by hiding
                // all of them and showing one.
                uc.Visible = i == 0;
                uc.AutoScaleMode = AutoScaleMode.None;
                uc.BackColor = Color.White;
                uc.Size = new Size(586, 396);
                panel1.Controls.Add(uc);
            }

            if (tv.Nodes.Count > 0)
            {
                SelectNode(tv.Nodes[0]);
            }
            // Passing true tells each page's InitData that this is the first load; the reloads
            // after save or reset pass false.
            Reload(true);
        }
        #endregion

        #region 方法

        #region 节点处理

        /// <summary>
        /// Recursively resets colours on the whole subtree, so only the node that SelectNode marks
        /// next stays highlighted.
        /// </summary>
        void ClearNodeStyles(TreeNodeCollection ns)
        {
            if (ns.Count == 0)
            {
                return;
            }

            foreach (TreeNode n in ns)
            {
                n.BackColor = Color.White;
                n.ForeColor = Color.Black;
                ClearNodeStyles(n.Nodes);
            }
        }

        void SelectNode(TreeNode tn)
        {
            tn.BackColor = Color.FromArgb(64, 150, 236);
            tn.ForeColor = Color.White;
            SelectedNode = tn;
        }

        /// <summary>
        /// Depth-first search that returns the first node whose FullPath equals fp, or null.
        /// </summary>
        TreeNode FindNodeByPath(TreeNode[] nodes, string fp = null)
        {
            foreach (var node in nodes)
            {
                if (node.FullPath == fp)
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    var n = FindNodeByPath(node.Nodes.Cast<TreeNode>().ToArray(), fp);
                    if (n != null)
                    {
                        return n;
                    }
                }
            }
            return null;
        }

        TreeNode FindNodeByName(TreeNode[] nodes, string nn)
        {
            foreach (var node in nodes)
            {
                if (node.Name == nn)
                {
                    // When a group and its child share the name, the child is returned, so the
                    // highlight lands on the leaf under the group. An example is the download
                    // group and its special-tag child, which are both built from nSysTag.
                    var n = node.Nodes.Cast<TreeNode>().ToList().Find(p => p.Name == nn);
                    if (n != null)
                    {
                        return n;
                    }
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    var n = FindNodeByName(node.Nodes.Cast<TreeNode>().ToArray(), nn);
                    if (n != null)
                    {
                        return n;
                    }
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// A name lookup serves a failed save, where only the page name is known. A path lookup
        /// serves a tree click.
        /// </summary>
        internal void ShowSection(string nn, string fp = null)
        {
            TreeNode tn;
            if (fp == null)
            {
                tn = FindNodeByName(TreeRoots, nn);
            }
            else
            {
                tn = FindNodeByPath(TreeRoots, fp);
            }

            ClearNodeStyles(tv.Nodes);
            SelectNode(tn);

            // Find also searches nested controls. Every direct child of panel1 is then hidden and
            // only the first match is shown, so an unknown name leaves the panel blank.
            var matches = panel1.Controls.Find(nn, true);
            foreach (var c in panel1.Controls)
            {
                ((Control)c).Visible = false;
            }
            if (matches.Length != 0)
            {
                matches[0].Visible = true;
            }
        }

        #region 按钮单击

        void btnOk_Click(object sender, EventArgs e)
        {
            var con = SettingsStore.Get();
            // Pages write into the same settings object one after another. Nothing is saved unless
            // every page accepts its input.
            foreach (var uc in UserControls)
            {
                var result = uc.SetValue(uc, con);
                if (!result.Ok)
                {
                    // The page switches only when the failing page is not already selected. Then
                    // any message is toasted and the offending input gets focus.
                    if (SelectedNode?.Name != uc.Name)
                    {
                        ShowSection(uc.Name);
                    }
                    if (!result.Msg.IsWhiteSpace())
                    {
                        Toast.MakeText(this, result.Msg, 2500).ShowDialog();
                    }
                    FocusInvalidInput(result);
                    return;
                }
            }

            // As with the reset, a failed store keeps the edited values and shows no success.
            if (SettingsStore.Save(con))
            {
                Toast.MakeText(this, Alerts.Saved, 500).ShowDialog();
                // Reload so every section and RuntimeState.AppConfig reflect the stored settings.
                Reload(false);
            }
        }

        /// <summary>
        /// A text box takes priority over a combo box. The content is selected only when there is
        /// text, so an empty field just gets the caret.
        /// </summary>
        static void FocusInvalidInput(ValidationResult res)
        {
            if (res.InputTextBox != null)
            {
                res.InputTextBox.Focus();
                if (!res.InputTextBox.Text.IsWhiteSpace())
                {
                    res.InputTextBox.SelectAll();
                }
            }
            else if (res.InputComboBox != null)
            {
                res.InputComboBox.Focus();
                if (!res.InputComboBox.Text.IsWhiteSpace() || !res.InputComboBox.SelectedText.IsWhiteSpace())
                {
                    res.InputComboBox.SelectAll();
                }
            }
        }

        #endregion

        void lblReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The defaults are a newly constructed SpecialTagSet written straight to the store,
            // and the pages then reload from it.
            if (SettingsStore.Save(new SpecialTagSet()))
            {
                Toast.MakeText(this, RunProgramTexts.DefaultsRestored, 500).ShowDialog();
                Reload(false);
            }
        }

        void Reload(bool first)
        {
            var con = SettingsStore.Get();
            foreach (var uc in UserControls)
            {
                uc.InitData(uc, con, first);
            }
            // This is set after the pages are filled, so the rest of the program reads the
            // settings just loaded.
            RuntimeState.AppConfig = con;
        }
        #endregion

        /// <summary>
        /// The store is static, so every SysSetting instance reads and writes through one store.
        /// </summary>
        static readonly SettingsDataAccess<SpecialTagSet> SettingsStore = new SettingsDataAccess<SpecialTagSet>();

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 and 0x104 are the Win32 key-down and system-key-down messages. Because | binds
            // tighter than &&, either one combined with Escape closes and disposes the dialog.
            if (msg.Msg == 0x100 | msg.Msg == 0x104 && keyData == Keys.Escape)
            {
                Close();
                Dispose();
            }
            return false;
        }

        /// <summary>
        /// Leaf nodes get ns as null. Name comes from the page control's Name, which ShowSection
        /// later uses to find the page in panel1.
        /// </summary>
        static ContentNode CreateNode(IUrlHandler uc, string text, List<ContentNode> ns = null)
        {
            return new ContentNode
            {
                Name = ((UserControl)uc).Name,
                Controller = uc,
                Text = text,
                Childs = ns,
            };
        }

    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tool.MainForm.Entity;

namespace Tool.MainForm
{
    /// <summary>
    /// 选项树：由 ContentNode 生成树节点，并按出现顺序收集不重复的分区控件
    /// </summary>
    internal static class TreeNodeHelper
    {
        internal static void Generate(List<ContentNode> nodes, out TreeNode[] roots, out List<IUrlHandler> controls)
        {
            var ucs = new List<IUrlHandler>();
            roots = nodes.Select(n => Node(n, ucs)).ToArray();
            controls = ucs;
        }

        static TreeNode Node(ContentNode n, List<IUrlHandler> ucs)
        {
            // A group node shares its first child's control, so each control is listed once.
            if (!ucs.Contains(n.Controller))
            {
                ucs.Add(n.Controller);
            }
            var tn = new TreeNode(n.Text) { Name = n.Name };
            n.Childs?.ForEach(c => tn.Nodes.Add(Node(c, ucs)));
            // The tree shows no plus/minus signs, so groups start expanded.
            tn.Expand();
            return tn;
        }
    }
}

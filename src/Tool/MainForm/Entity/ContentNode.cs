/*
 * A tree node that pairs a name and text with an IUrlHandler; Childs holds nested nodes and starts
 * null.
 */
using System.Collections.Generic;

namespace Tool.MainForm.Entity
{
    internal class ContentNode
    {
        public IUrlHandler Controller { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public List<ContentNode> Childs { get; set; }
    }
}

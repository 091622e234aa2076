// Stand-in for the AdvTree control of the DotNetBar library (namespace DevComponents.AdvTree),
// which no package registry serves. Only the members DevelopHelper calls, built on TreeView.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// Tree control; a right click selects the node under the pointer before the context menu opens.
    /// </summary>
    public class AdvTree : TreeView, ISupportInitialize
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly ElementStyleCollection styles = new ElementStyleCollection();

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public NodeConnector NodesConnector { get; set; }

        public ElementStyle NodeStyle { get; set; }

        public ElementStyleCollection Styles
        {
            get { return styles; }
        }

        public new Node SelectedNode
        {
            get { return (Node)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = GetNodeAt(e.Location);
                if (node != null)
                {
                    SelectedNode = (Node)node;
                }
            }
            base.OnMouseDown(e);
        }
    }

    /// <summary>
    /// Tree node with a string tag.
    /// </summary>
    public class Node : TreeNode
    {
        public string TagString { get; set; }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value) Expand();
                else Collapse();
            }
        }
    }

    /// <summary>
    /// Look of the lines between nodes.
    /// </summary>
    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }
}

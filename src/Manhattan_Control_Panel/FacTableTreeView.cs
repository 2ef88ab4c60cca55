using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Manhattan_Control_Panel
{
    /// <summary>
    /// Factory-table tree: caliber -> barrel -> pellet weight. Caliber and barrel nodes hold their
    /// index in Tag; a weight node holds its table (the Grid the AddNewTable handler puts there).
    /// The tree is built in the constructor.
    /// </summary>
    public class FacTableTreeView : TreeView
    {
        public event Action<NodeLabelEditEventArgs> AddNewTable;
        public event EventHandler DeleteTable;
        public event EventHandler SelectedTableChanged;

        private readonly ContextMenuStrip barrelMenu = new ContextMenuStrip();
        private readonly ContextMenuStrip weightMenu = new ContextMenuStrip();
        private TreeNode newNode = null;

        public FacTableTreeView()
        {
            LabelEdit = true;
            HideSelection = false;
            barrelMenu.Items.Add("Add pellet weight", null, (s, e) => BeginAdd(SelectedNode));
            weightMenu.Items.Add("Delete table", null, (s, e) => DeleteNode(SelectedNode));
            for (int c = 0; c < Limits.CALIBER_STRINGS.Length; c++)
            {
                TreeNode caliber = Nodes.Add(Limits.CALIBER_STRINGS[c]);
                caliber.Tag = c;
                for (int b = 0; b < Limits.NUMBER_OF_BARREL_LENGTHS; b++)
                {
                    int flag = Limits.NUMBER_OF_BARREL_LENGTHS + c * Limits.NUMBER_OF_BARREL_LENGTHS + b;
                    if (flag < Limits.BARREL_STRINGS.Length && Limits.BARREL_STRINGS[flag] == "false")
                        continue;
                    caliber.Nodes.Add(Limits.BARREL_STRINGS[b]).Tag = b;
                }
            }
        }

        public IEnumerable<TreeNode> TableNodes()
        {
            foreach (TreeNode caliber in Nodes)
                foreach (TreeNode barrel in caliber.Nodes)
                    foreach (TreeNode weight in barrel.Nodes)
                        if (weight != newNode)
                            yield return weight;
        }

        public int Caliber(TreeNode weightNode)
        {
            return (int)weightNode.Parent.Parent.Tag;
        }

        public int Barrel(TreeNode weightNode)
        {
            return (int)weightNode.Parent.Tag;
        }

        /// <summary>
        /// Adds a weight node without user interaction (no message box). Returns null if the
        /// caliber/barrel node does not exist, the weight is empty or already there, or the table
        /// limit is reached.
        /// </summary>
        public TreeNode AddTable(int caliber, int barrel, string weight)
        {
            TreeNode barrelNode = Nodes.Cast<TreeNode>().Where(n => (int)n.Tag == caliber)
                .SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => (int)n.Tag == barrel);
            if (barrelNode == null || !CanAdd(barrelNode, null, weight) || TableNodes().Count() >= Limits.TABLE_MAX_COMBINATIONS)
                return null;
            TreeNode node = barrelNode.Nodes.Add(weight);
            AddNewTable?.Invoke(new NodeLabelEditEventArgs(node, weight));
            return node;
        }

        public void ClearTables()
        {
            foreach (TreeNode node in TableNodes().ToList())
                DeleteNode(node);
        }

        private bool CanAdd(TreeNode barrelNode, TreeNode node, string weight)
        {
            return !string.IsNullOrWhiteSpace(weight)
                && !barrelNode.Nodes.Cast<TreeNode>().Any(n => n != node && n.Text == weight);
        }

        private void BeginAdd(TreeNode barrelNode)
        {
            if (barrelNode == null || barrelNode.Level != 1 || newNode != null)
                return;
            newNode = barrelNode.Nodes.Add("");
            barrelNode.Expand();
            SelectedNode = newNode;
            newNode.BeginEdit();
        }

        private void DeleteNode(TreeNode node)
        {
            if (node == null || node.Level != 2 || node == newNode)
                return;
            DeleteTable?.Invoke(node.Tag, EventArgs.Empty);
            node.Remove();
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            if (e.Node != newNode)
                e.CancelEdit = true;
            base.OnBeforeLabelEdit(e);
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            TreeNode node = e.Node;
            string label = e.Label;
            if (!CanAdd(node.Parent, node, label))
            {
                e.CancelEdit = true;
                RemoveNew();
                return;
            }
            if (TableNodes().Count() >= Limits.TABLE_MAX_COMBINATIONS)
            {
                e.CancelEdit = true;
                RemoveNew();
                MessageBox.Show(this, "At most " + Limits.TABLE_MAX_COMBINATIONS + " factory tables can be defined.",
                    "Factory tables", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            newNode = null;
            node.Text = label;
            AddNewTable?.Invoke(new NodeLabelEditEventArgs(node, label));
        }

        private void RemoveNew()
        {
            TreeNode node = newNode;
            newNode = null;
            // The native control is still ending the edit: remove the node once it has finished.
            if (IsHandleCreated)
                BeginInvoke((Action)node.Remove);
            else
                node.Remove();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectedTableChanged?.Invoke(e.Node != null && e.Node.Level == 2 ? e.Node.Tag : null, EventArgs.Empty);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button != MouseButtons.Right || e.Node.Level == 0)
                return;
            SelectedNode = e.Node;
            (e.Node.Level == 1 ? barrelMenu : weightMenu).Show(this, e.Location);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Insert)
                BeginAdd(SelectedNode);
            else if (e.KeyCode == Keys.Delete)
                DeleteNode(SelectedNode);
        }
    }
}

// Stand-in for the Aga.Controls tree list for WPF: a ListView whose rows follow an ITreeModel.
// Each row's DataContext is a TreeNode; Tag is the model item. Expanding a node inserts the rows
// of its children below it, collapsing removes them. RowExpander is the toggle for a cell template.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Aga.Controls.Tree
{
    public interface ITreeModel
    {
        IEnumerable GetChildren(object parent);

        bool HasChildren(object parent);
    }

    public class TreeList : ListView
    {
        private readonly ObservableCollection<TreeNode> rows = new ObservableCollection<TreeNode>();
        private ITreeModel model;
        private TreeNode root;

        public TreeList()
        {
            ItemsSource = rows;
            Model = null;
        }

        public ITreeModel Model
        {
            get { return model; }
            set
            {
                model = value;
                root = new TreeNode(this, null, null);
                rows.Clear();
                foreach (TreeNode node in root.Nodes)
                {
                    rows.Add(node);
                }
            }
        }

        /// <summary>The top-level nodes; their Parent is the hidden root.</summary>
        public Collection<TreeNode> Nodes
        {
            get { return root.Nodes; }
        }

        public TreeNode SelectedNode
        {
            get { return SelectedItem as TreeNode; }
        }

        internal IEnumerable GetChildren(object parent)
        {
            return model == null ? new object[0] : model.GetChildren(parent);
        }

        internal bool HasChildren(object parent)
        {
            return model != null && model.HasChildren(parent);
        }

        internal void ShowChildren(TreeNode node)
        {
            int index = rows.IndexOf(node);
            if (index < 0)
            {
                return;
            }

            foreach (TreeNode child in node.Nodes)
            {
                rows.Insert(++index, child);
                if (child.IsExpanded)
                {
                    ShowChildren(child);
                    index = rows.IndexOf(child) + CountVisible(child);
                }
            }
        }

        internal void HideChildren(TreeNode node)
        {
            int index = rows.IndexOf(node);
            if (index < 0)
            {
                return;
            }

            while (index + 1 < rows.Count && rows[index + 1].Level > node.Level)
            {
                rows.RemoveAt(index + 1);
            }
        }

        private int CountVisible(TreeNode node)
        {
            int count = 0;
            if (node.IsExpanded)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    count += 1 + CountVisible(child);
                }
            }
            return count;
        }
    }

    public class TreeNode : INotifyPropertyChanged
    {
        private readonly TreeList tree;
        private Collection<TreeNode> nodes;
        private bool isExpanded;

        internal TreeNode(TreeList tree, TreeNode parent, object tag)
        {
            this.tree = tree;
            Parent = parent;
            Tag = tag;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; private set; }

        public TreeNode Parent { get; private set; }

        /// <summary>The position among the parent's nodes; the hidden root has -1.</summary>
        public int Index
        {
            get { return Parent == null ? -1 : Parent.Nodes.IndexOf(this); }
        }

        public int Level
        {
            get { return Parent == null ? -1 : Parent.Level + 1; }
        }

        public bool IsExpandable
        {
            get { return tree.HasChildren(Tag); }
        }

        public Collection<TreeNode> Nodes
        {
            get
            {
                if (nodes == null)
                {
                    nodes = new Collection<TreeNode>();
                    if (Parent == null || IsExpandable)
                    {
                        foreach (object child in tree.GetChildren(Tag))
                        {
                            nodes.Add(new TreeNode(tree, this, child));
                        }
                    }
                }
                return nodes;
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value == isExpanded)
                {
                    return;
                }

                isExpanded = value;
                if (value)
                {
                    tree.ShowChildren(this);
                }
                else
                {
                    tree.HideChildren(this);
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }
    }

    /// <summary>
    /// The expand toggle of a row: indented by the node's level, hidden where the node has no
    /// children, and bound to its IsExpanded.
    /// </summary>
    public class RowExpander : ToggleButton
    {
        public RowExpander()
        {
            Width = 16;
            Content = "+";
            SetBinding(IsCheckedProperty, new Binding("IsExpanded") { Mode = BindingMode.TwoWay });
            DataContextChanged += delegate
            {
                TreeNode node = DataContext as TreeNode;
                if (node != null)
                {
                    Margin = new Thickness(node.Level * 16, 0, 4, 0);
                    Visibility = node.IsExpandable ? Visibility.Visible : Visibility.Hidden;
                }
            };
            Checked += delegate { Content = "-"; };
            Unchecked += delegate { Content = "+"; };
        }
    }
}

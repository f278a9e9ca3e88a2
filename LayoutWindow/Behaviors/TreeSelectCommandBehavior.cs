/*
 * A Prism command behavior tied to a TreeView that runs its Command with its CommandParameter when
 * the tree is double-clicked.
 */
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls.Primitives;

namespace LayoutWindow.Behaviors
{
    public class TreeSelectCommandBehavior : CommandBehaviorBase<TreeView>
    {
        public TreeSelectCommandBehavior(TreeView tree)
            : base(tree)
        {
            tree.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(tree_MouseDoubleClick);
        }

        private void tree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The base class runs the assigned command. The event fires for a double-click
            // anywhere on the tree, not only on an item.
            this.ExecuteCommand();
        }
    }
}

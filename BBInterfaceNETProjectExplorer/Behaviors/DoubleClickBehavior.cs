using System.Linq;
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows.Input;
using BBInterfaceNET.ProjectExplorer.Model;
using BBInterfaceNET.ProjectExplorer.ViewModels;

namespace BBInterfaceNET.ProjectExplorer.Behaviors
{
    /// <summary>
    ///     Behavior for handling double-clicking items.
    /// </summary>
    public class DoubleClickBehavior : Behavior<TreeView>
    {
        #region Methods
        /// <summary>
        ///     When the behavior is attached to the specified tree view
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // Behavior subscribes event to the AssociatedObject and
            // will execute the Execute() method if event if fired
            this.AssociatedObject.MouseDoubleClick += AssociatedObject_MouseDoubleClick;
        }
        /// <summary>
        ///     Handles the double clicking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssociatedObject_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only file nodes open. Directories and the project node fall through, and so does a
            // double-click with nothing selected.
            FileNode node = AssociatedObject.SelectedItem as FileNode;
            if (node == null)
            {
                return;
            }
            else
            {
                // The command is taken from the concrete ExplorerViewModel, so any other
                // DataContext type silently does nothing.
                ExplorerViewModel viewModel = AssociatedObject.DataContext as ExplorerViewModel;
                if (viewModel == null) return;
                // The node itself is passed as the command parameter.
                viewModel.OpenFileCommand.Execute(node);
            }
        }
        /// <summary>
        ///     Detaches the behavior from object
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Always unsubscribe from events to avoid memory leaks
            this.AssociatedObject.MouseDoubleClick -= AssociatedObject_MouseDoubleClick;
        }
        #endregion
    }
}

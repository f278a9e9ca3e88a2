using System.Linq;
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;
using BBInterfaceNET.ProjectExplorer.Model;
using BBInterfaceNET.ProjectExplorer.ViewModels;
using System.Windows.Media;

namespace BBInterfaceNET.ProjectExplorer.Behaviors
{
    /// <summary>
    ///     Behavior handling focus
    /// </summary>
    internal class FocusBehavior : Behavior<TextBox>
    {
        #region Methods
        /// <summary>
        ///     When the behavior is attached to the specified text box
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // Behavior subscribes event to the AssociatedObject and
            // will execute the Execute() method if event if fired
            this.AssociatedObject.LostFocus += AssociatedObject_LostFocus;
            this.AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }
        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox obj = sender as TextBox;
            // Tag keeps the text from before editing. LostFocus passes it on as the old name for
            // the rename.
            obj.Tag = obj.Text;
            if (obj != null)
            {
                // Selects the whole name so typing replaces it.
                obj.SelectAll();
            }
        }
        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            ExplorerViewModel viewModel = null;
            TextBox obj = sender as TextBox;
            // Only a text box hosted by a ContentPresenter, such as an item template in the tree,
            // triggers a rename.
            ContentPresenter content = obj.TemplatedParent as ContentPresenter;
            if (content == null) return;

            // Walks up to the first enclosing UserControl and uses its DataContext as the explorer
            // view model. The cast throws if that DataContext is a different type.
            FrameworkElement parent = VisualTreeHelper.GetParent(content) as FrameworkElement;
            while (parent != null)
            {
                if (parent is UserControl)
                {
                    viewModel = (ExplorerViewModel)parent.DataContext;
                    break;
                }
                else
                {
                    parent = VisualTreeHelper.GetParent(parent) as FrameworkElement;
                }
            }

            ProjectNodeBase node = content.DataContext as ProjectNodeBase;
            // Renaming applies only while the node is in edit mode, so focus changes at other
            // times are ignored.
            if (node != null && node.Editing)
            {
                // Receives the old name from Tag. The new name is presumably already in the node
                // through the binding.
                viewModel.RenameItem(node, obj.Tag.ToString());
            }
        }
        /// <summary>
        ///     Detaches the behavior from object
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Always unsubscribe from events to avoid memory leaks
            this.AssociatedObject.LostFocus -= AssociatedObject_LostFocus;
            this.AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
        }
        #endregion
    }
}

/*
 * Turns a left click into a field selection on the FileDesignerViewModel found in the attached
 * element's DataContext. On each click, it starts at the clicked element and walks up the visual
 * tree to the first element whose DataContext is a Field. It then either selects that field and
 * refreshes command state, or clears the selection when no Field is found.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Input;
using System.Windows.Media;
using BBInterfaceNET.Designer.ViewModels;
using BaseTypesLib.Model;

namespace BBInterfaceNET.Designer.Behaviors
{
    public class ClickSelectBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            FileDesignerViewModel vm = AssociatedObject.DataContext as FileDesignerViewModel;
            System.Diagnostics.Debug.WriteLine("Attached for " + vm);

            AssociatedObject.MouseLeftButtonDown += new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);

        }

        void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The view model is read at click time, not cached in OnAttached, so a DataContext
            // assigned after attaching is still used.
            FileDesignerViewModel vm = AssociatedObject.DataContext as FileDesignerViewModel;
            if (vm == null) return;

            FrameworkElement original = e.OriginalSource as FrameworkElement;
            if (original == null)
            {
                vm.ClearSelection();
            }
            else
            {
                Field f = original.DataContext as Field;
                // Nested template parts usually carry no Field of their own, so ancestors are
                // checked until one does or the tree root is passed.
                while (f == null && original != null)
                {
                    original = VisualTreeHelper.GetParent(original) as FrameworkElement;
                    if (original == null)
                    {
                        break;
                    }
                    f = original.DataContext as Field;
                }

                if (f == null)
                {
                    vm.ClearSelection();
                }
                else
                {
                    vm.SelectionChanged(f);
                    vm.InvalidateCommands();    // handle *some* canexecute things
                    // Only a click on a field is marked handled and stops bubbling; clicks on
                    // empty space clear the selection and still reach outer handlers.
                    e.Handled = true;
                }

            }

        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            FileDesignerViewModel vm = AssociatedObject.DataContext as FileDesignerViewModel;
            System.Diagnostics.Debug.WriteLine("Detaching for " + (vm != null ? vm.FilePath : null));
            // A fresh delegate still unhooks the handler, since delegates compare equal by target
            // and method.
            AssociatedObject.MouseLeftButtonDown -= new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);
        }
    }
}

/*
 * Connects a Windows Forms PropertyGrid hosted in WPF to the properties view model. Each
 * DataContext change on the host becomes the grid's SelectedObject. Once the host has loaded,
 * edits made in the grid are passed to the PropertiesViewModel found on the host's parent, which
 * publishes them. The grid is read from the host's Child at each event rather than cached, so
 * Child must already be a PropertyGrid when these events fire, or they do nothing.
 */
using System.Windows.Forms.Integration;
using BBInterfaceNET.Events;
using BaseTypesLib.Model;
using Microsoft.Practices.Prism.Events;
using System.Windows.Interactivity;
using BBInterfaceNET.PropertiesWindow.ViewModels;
using System.Windows.Forms;
using System.Windows;

namespace BBInterfaceNET.PropertiesWindow.Behaviors
{
    public class WFHostBehavior : Behavior<WindowsFormsHost>
    {

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.DataContextChanged += new DependencyPropertyChangedEventHandler(AssociatedObject_DataContextChanged);
            AssociatedObject.Loaded += new RoutedEventHandler(AssociatedObject_Loaded);

        }

        /// <summary>
        /// The hosted Child is looked up at load time, so the edit handler is only hooked once the
        /// host has loaded. A later Loaded replaces the hook rather than adding a second one.
        /// </summary>
        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var grid = AssociatedObject.Child as PropertyGrid;
            if (grid != null)
            {
                grid.PropertyValueChanged -= pg_PropertyValueChanged;
                grid.PropertyValueChanged += pg_PropertyValueChanged;
            }
        }

        void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = AssociatedObject.Child as PropertyGrid;
            if (grid != null)
            {
                // Only DataContext values set after the behavior attaches reach the grid, because
                // no event fires for a value already in place. A null DataContext leaves the grid
                // with nothing selected.
                grid.SelectedObject = AssociatedObject.DataContext;
            }
        }  

        private void pg_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The view model is read from the host's parent, not the host, because the host's own
            // DataContext is the object being edited. The parent must be a FrameworkElement for
            // the cast to succeed. If the parent's DataContext is some other type, the edit is not
            // reported.
            var vm = ((FrameworkElement)AssociatedObject.Parent).DataContext as PropertiesViewModel;
            if (vm != null)
            {
                // ChangedItem.Value already holds the value after the edit and OldValue the one
                // before, so the arguments go in new-then-old order.
                vm.RaiseFieldPropertyChanged(e.ChangedItem.Value, e.OldValue);
            }
        }

        /// <summary>
        /// Unhooks every handler, whatever the current DataContext.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.DataContextChanged -= AssociatedObject_DataContextChanged;
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            var grid = AssociatedObject.Child as PropertyGrid;
            if (grid != null)
            {
                grid.PropertyValueChanged -= pg_PropertyValueChanged;
            }
        }
    }
}

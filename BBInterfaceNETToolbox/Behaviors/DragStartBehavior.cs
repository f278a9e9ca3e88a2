/*
 * Starts a copy drag-and-drop from a toolbox entry when the left mouse button goes down on the
 * attached element. The drag carries the entry type's assembly-qualified name as a string, so a
 * drop target can rebuild the type.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Input;
using BBInterfaceNET.CommonServices;
using System.Diagnostics;

namespace BBInterfaceNET.Toolbox.Behaviors
{
	public class DragStartBehavior : Behavior<FrameworkElement>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			this.AssociatedObject.MouseLeftButtonDown += new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);
		}
		
		protected override void OnDetaching()
		{
			base.OnDetaching();
			// Unhooking the handler stops the element from starting drags once the behavior is
			// detached.
			this.AssociatedObject.MouseLeftButtonDown -= new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);
		}
		
		private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			object dataContext = this.AssociatedObject.DataContext;
			object data = null;
			
			if (dataContext is ToolboxItem)
			{
				ToolboxItem toolboxItem = dataContext as ToolboxItem;				
				data = toolboxItem.Type.AssemblyQualifiedName;
			}
			
			// An element whose DataContext isn't a toolbox item starts no drag.
			if (data == null)
				return;

			Debug.WriteLine("Drag started in toolbox");
			DragDrop.DoDragDrop(this.AssociatedObject, data, DragDropEffects.Copy);
		}
	}
}

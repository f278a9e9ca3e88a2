using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Linq;
using BBInterfaceNET.Designer.Views;
using BBInterfaceNET.Designer.ViewModels;
using BaseTypesLib.Model;

namespace BBInterfaceNET.Designer.Behaviors
{
    /// <summary>
    /// Lets fields be dragged between managers, inserting at the cursor, and accepts drops of a
    /// Field type name as a string, creating a new field of that type.
    /// </summary>
    public class DragMoveBehavior : Behavior<FrameworkElement>
    {
        // the object we're managing
        FrameworkElement obj;

        // The obj element we're going to be dragging on
        FrameworkElement draggingObject = null;

        /// <summary>
        /// Manager under the cursor during a drag; the drop target when the button is released.
        /// </summary>
        FrameworkElement currentManager = null;

        // Are we currently dragging the obj or just waiting? 
        bool dragging = false;

        /// <summary>
        /// Set on mouse down over a field; the first mouse move turns it into dragging. A click
        /// with no move only clears it.
        /// </summary>
        bool prepareToDrag = false;

        // Where did we start from? 
        Point origin;

        /// <summary>
        /// Draws the moving placeholder; added on mouse down and removed on mouse up.
        /// </summary>
        ControlAdorner adorner;

        /// <summary>
        /// Called whenever this behavior object is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.AllowDrop = true;
            // Handlers are hooked on the first Loaded, not here, so obj is only set once the
            // element is loaded. A later Loaded, as after switching tabs, hooks nothing again.
            AssociatedObject.Loaded += new RoutedEventHandler(AssociatedObject_Loaded);
        }

        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            if (obj != null) return;
            obj = AssociatedObject;

            obj.MouseLeftButtonDown += new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);
            obj.MouseLeftButtonUp += new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonUp);
            obj.MouseMove += new MouseEventHandler(AssociatedObject_MouseMove);

            obj.Drop += new DragEventHandler(AssociatedObject_Drop);
        }

        /// <summary>
        /// Called whenever this behavior object is detached from its container object.
        /// Overrides should not assume that AssociatedObject is non-null.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.Loaded -= new RoutedEventHandler(AssociatedObject_Loaded);
            // Detaching before Loaded has run leaves obj null, with nothing hooked to unhook.
            if (obj == null) return;
            obj.MouseLeftButtonDown -= new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonDown);
            obj.MouseLeftButtonUp -= new MouseButtonEventHandler(AssociatedObject_MouseLeftButtonUp);
            obj.MouseMove -= new MouseEventHandler(AssociatedObject_MouseMove);

            obj.Drop -= new DragEventHandler(AssociatedObject_Drop);
        }

        void AssociatedObject_Drop(object sender, DragEventArgs e)
        {
            Field fieldToInsert = null;

            // Only a string holding a type name is accepted. The type must derive from Field and
            // have a public parameterless constructor, otherwise the drop is ignored.
            if (e.Data.GetDataPresent(typeof(string)))
            {
                string strType = e.Data.GetData(typeof(string)) as string;
                Type theType = Type.GetType(strType);
                if (theType == null || !typeof(Field).IsAssignableFrom(theType)) return;

                var ctor = theType.GetConstructor(Type.EmptyTypes);
                if (ctor == null) return;
                fieldToInsert = ctor.Invoke(null) as Field;
            }

            if (fieldToInsert == null) return;

            // is something being dragged ? 

            Point actualPos = e.GetPosition(obj);

            // A drop outside any manager is ignored.
            currentManager = GetFirstHitManager(actualPos);

            if (currentManager == null) return;

            currentManager.CaptureMouse();

            // could we make a fake element for this?
            FrameworkElement fauxElement = new FrameworkElement();
            fauxElement.DataContext = fieldToInsert;
            Field droppingField = fauxElement.DataContext as Field;
            Manager parentManager = currentManager.DataContext as Manager;
            if (droppingField != null && parentManager != null)    // avoid null issues
            {
                int insertPos = GetInsertPosition(currentManager, fauxElement);

                if (insertPos != -1)
                {
                    // A field belongs to one manager at a time, so it leaves its old manager
                    // before it is inserted.
                    if (droppingField.Manager != null) droppingField.Manager.RemoveField(droppingField);

                    // An index equal to the count means the end, which InsertField does not take,
                    // so AddField is used.
                    if (insertPos >= parentManager.Fields.Count)
                        parentManager.AddField(droppingField);
                    else
                        parentManager.InsertField(insertPos, droppingField);

                    FileDesignerViewModel vm = GetViewModel(e.Source);
                    if (vm != null)
                    {
                        // Unlike a move, which only sets IsDirty, a new field is handed to the
                        // view model.
                        vm.FieldDropped(droppingField);
                    }
                }
            }

            currentManager.ReleaseMouseCapture();
        }

        FileDesignerViewModel GetViewModel(object source)
        {
            FrameworkElement element = source as FrameworkElement;
            if (element != null)
            {
                return element.DataContext as FileDesignerViewModel;
            }
            else
                return null;
        }

        void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!dragging && !prepareToDrag)
            {
                origin = e.GetPosition(this.obj);

                HitTestResult result = VisualTreeHelper.HitTest(obj, origin);

                if (result != null)
                {
                    draggingObject = result.VisualHit as FrameworkElement;
                    if (draggingObject == null) return;

                    Field field = draggingObject.DataContext as Field;
                    // The hit is often an inner template part, so the walk goes up to the nearest
                    // element whose DataContext is a Field.
                    while (field == null)
                    {
                        draggingObject = VisualTreeHelper.GetParent(draggingObject) as FrameworkElement;
                        if (draggingObject == null)
                            break;

                        field = draggingObject.DataContext as Field;
                    }

                    if (draggingObject == null || field == null) return;

                    // only allow drag/drop for fields that are owned by a manager.
                    if (field.Manager == null)
                        return;

                    // this element could have an outer one that also has the same datacontext
                    // such as an outer ScrollViewer has the same data context as the ViewManager
                    FrameworkElement furtherward;
                    // Climbs to the outermost element that still shares the field as DataContext,
                    // so the whole field is hidden and shown as one.
                    while (draggingObject.DataContext == field)
                    {
                        furtherward = VisualTreeHelper.GetParent(draggingObject) as FrameworkElement;
                        if (furtherward != null && furtherward.DataContext == field)
                        {
                            draggingObject = furtherward;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Capture keeps move and up events coming while the cursor leaves obj.
                    obj.CaptureMouse();

                    AdornerLayer layer =
                        AdornerLayer.GetAdornerLayer(draggingObject as Visual);

                    adorner = new ControlAdorner(draggingObject);
                    adorner.IsHitTestVisible = false;
                    // Hit testing is off on the adorner so it never hides the managers below it
                    // from GetFirstHitManager.
                    layer.Add(adorner);

                    prepareToDrag = true;

                }
            }
        }

        void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging || prepareToDrag)
            {
                // Any move after mouse down starts the drag; there is no minimum distance.
                dragging = true;
                prepareToDrag = false;

                // The real element is hidden and the adorner stands in for it; mouse up sets
                // opacity back to 1.
                if (draggingObject.Opacity != 0)
                    draggingObject.Opacity = 0;

                Point actual = e.GetPosition(this.obj);

                UpdatePlaceholder(actual);

                currentManager = GetFirstHitManager(actual);

                adorner.InvalidateVisual();

                // origin holds the last point, so UpdatePlaceholder moves by the step since the
                // previous event, not since mouse down.
                origin = actual;
            }
        }

        private void RemoveAdorner()
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(draggingObject as Visual);
            Adorner[] adorners = adornerLayer.GetAdorners(draggingObject);
            foreach (Adorner a in adorners)
            {
                // Only ControlAdorner instances are removed; other adorners on the element stay.
                if (a is ControlAdorner)
                    adornerLayer.Remove(a);
            }
        }

        void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // drop the element.
            if (prepareToDrag)
            {
                // A press and release with no move: undo the set-up and move nothing.
                prepareToDrag = false;

                RemoveAdorner();

                this.obj.ReleaseMouseCapture();
                draggingObject = null;
            }

            if (dragging)
            {
                this.obj.ReleaseMouseCapture();

                // Opacity comes back before the move so the field shows again wherever it is put.
                draggingObject.Opacity = 1.0;

                RemoveAdorner();

                dragging = false;

                if (currentManager != null)
                {
                    // the current manager is the manager that we'll be dropping the field into.
                    Field droppingField = draggingObject.DataContext as Field;
                    Manager parentManager = currentManager.DataContext as Manager;
                    if (droppingField != null && parentManager != null)    // avoid null issues
                    {
                        // draggingObject is still in its old manager here, so the index accounts
                        // for its current slot.
                        int insertPos = GetInsertPosition(currentManager, draggingObject);

                        if (insertPos != -1)
                        {
                            if (droppingField.Manager != null) droppingField.Manager.RemoveField(droppingField);

                            if (insertPos >= parentManager.Fields.Count)
                                parentManager.AddField(droppingField);
                            else
                                parentManager.InsertField(insertPos, droppingField);

                            // notify the location that we've dropped
                            // a control into it and it gets a dirty bit.

                            FileDesignerViewModel vm = GetViewModel(e.Source);
                            // A move marks the file dirty; a drop from outside calls FieldDropped
                            // instead.
                            if (vm != null)
                                vm.IsDirty = true;
                        }

                    }
                }

                // Cleared only at the end, since the steps above still read draggingObject.
                draggingObject = null;
            }


        }

        /// <summary>
        /// Retrieve the insert position under the mouse cursor.
        /// </summary>
        int GetInsertPosition(FrameworkElement currentManager, FrameworkElement draggingObject)
        {
            ItemsControl controlUnderCursor = currentManager as ItemsControl;
            Point targetPoint = Mouse.GetPosition(currentManager);
            Manager currManager = currentManager.DataContext as Manager;
            // A manager with neither layout always appends at the end.
            bool isVertical = (currManager != null && currManager.ManagerLayout == ManagerLayout.Vertical);
            bool isHorizontal = (currManager != null && currManager.ManagerLayout == ManagerLayout.Horizontal);

            int pos = 0;

            if (isVertical)
            {
                // get the one that's directly underneath the cursor.
                FrameworkElement elementUnderCursor = GetVertElementUnderneath(controlUnderCursor, targetPoint);
                if (elementUnderCursor == null)
                {
                    // Cursor beyond the last element: append.
                    pos = controlUnderCursor.Items.Count;
                    return controlUnderCursor.Items.Count;
                }

                DependencyObject container = controlUnderCursor.ItemContainerGenerator.ContainerFromItem(draggingObject.DataContext);

                int indexOfDraggingItem = -1;
                if (container != null) indexOfDraggingItem = controlUnderCursor.ItemContainerGenerator.IndexFromContainer(container);
                int indexOfElementUnderCursor = controlUnderCursor.ItemContainerGenerator.IndexFromContainer(controlUnderCursor.ItemContainerGenerator.ContainerFromItem(elementUnderCursor.DataContext));

                if (container == null)  // we're adding an element to the list
                {
                    double yMiddle = elementUnderCursor.ActualHeight / 2;
                    if (Mouse.GetPosition(elementUnderCursor).Y < yMiddle)
                    {
                        // insert before
                        pos = indexOfElementUnderCursor;
                    }
                    else
                    {
                        // insert after the element under cursor
                        pos = indexOfElementUnderCursor + 1;
                    }
                }
                else
                {
                    // already in the list of fields
                    // if we're the same element that we're dragging, then we don't do any moves.
                    bool inLowerSlot = indexOfElementUnderCursor + 1 == indexOfDraggingItem;
                    // The dragged item sits just before or after the target. With the cursor on
                    // the half next to the item, the order would not change, so it stays where it
                    // is.
                    bool inUpperSlot = indexOfElementUnderCursor - 1 == indexOfDraggingItem;

                    // make sure that we're either above or below the middle of the element
                    inLowerSlot = inLowerSlot && Mouse.GetPosition(elementUnderCursor).Y > (elementUnderCursor.ActualHeight / 2);
                    inUpperSlot = inUpperSlot && Mouse.GetPosition(elementUnderCursor).Y < (elementUnderCursor.ActualHeight / 2);


                    // Indices assume the item is removed first. For 0..4, moving 1 to the top half
                    // of 3 gives 2 (3-1), and moving 4 to the bottom half of 1 gives 2 (1+1).
                    if (indexOfDraggingItem != indexOfElementUnderCursor && !inLowerSlot && !inUpperSlot)
                    {
                        if (Mouse.GetPosition(elementUnderCursor).Y < (elementUnderCursor.ActualHeight / 2))
                        {
                            if (indexOfDraggingItem < indexOfElementUnderCursor)
                            {
                                pos = indexOfElementUnderCursor - 1;
                            }
                            else
                            {
                                pos = indexOfElementUnderCursor;
                            }
                        }
                        else
                        {
                            if (indexOfDraggingItem < indexOfElementUnderCursor)
                            {
                                pos = indexOfElementUnderCursor;
                            }
                            else
                            {
                                pos = indexOfElementUnderCursor + 1;
                            }
                        }
                    }
                    else
                    {
                        // index to be for ourselves
                        pos = indexOfDraggingItem;
                    }
                }
            }
            else if (isHorizontal)
            {
                // get the one that's directly underneath the cursor.
                FrameworkElement elementUnderCursor = GetHorizElementUnderneath(controlUnderCursor, targetPoint);
                if (elementUnderCursor == null)
                {
                    pos = controlUnderCursor.Items.Count;
                    return controlUnderCursor.Items.Count;
                }

                DependencyObject container = controlUnderCursor.ItemContainerGenerator.ContainerFromItem(draggingObject.DataContext);

                int indexOfDraggingItem = -1;
                if (container != null) indexOfDraggingItem = controlUnderCursor.ItemContainerGenerator.IndexFromContainer(container);
                int indexOfElementUnderCursor = controlUnderCursor.ItemContainerGenerator.IndexFromContainer(controlUnderCursor.ItemContainerGenerator.ContainerFromItem(elementUnderCursor.DataContext));

                if (container == null)  // we're adding an element to the list
                {
                    double xMiddle = elementUnderCursor.ActualWidth / 2;
                    if (Mouse.GetPosition(elementUnderCursor).X < xMiddle)
                    {
                        // insert before
                        pos = indexOfElementUnderCursor;
                    }
                    else
                    {
                        // insert after the element under cursor
                        pos = indexOfElementUnderCursor + 1;
                    }
                }
                else
                {
                    // already in the list of fields
                    // if we're the same element that we're dragging, then we don't do any moves.
                    bool inLowerSlot = indexOfElementUnderCursor + 1 == indexOfDraggingItem;
                    // Same rule as the vertical case, along X.
                    bool inUpperSlot = indexOfElementUnderCursor - 1 == indexOfDraggingItem;

                    // make sure that we're either above or below the middle of the element
                    inLowerSlot = inLowerSlot && Mouse.GetPosition(elementUnderCursor).X > (elementUnderCursor.ActualWidth / 2);
                    inUpperSlot = inUpperSlot && Mouse.GetPosition(elementUnderCursor).X < (elementUnderCursor.ActualWidth / 2);


                    // Same index shift as vertical: moving left to right subtracts one for the
                    // removed item.
                    if (indexOfDraggingItem != indexOfElementUnderCursor && !inLowerSlot && !inUpperSlot)
                    {
                        if (Mouse.GetPosition(elementUnderCursor).X < (elementUnderCursor.ActualWidth / 2))
                        {
                            if (indexOfDraggingItem < indexOfElementUnderCursor)
                            {
                                pos = indexOfElementUnderCursor - 1;
                            }
                            else
                            {
                                pos = indexOfElementUnderCursor;
                            }
                        }
                        else
                        {
                            if (indexOfDraggingItem < indexOfElementUnderCursor)
                            {
                                pos = indexOfElementUnderCursor;
                            }
                            else
                            {
                                pos = indexOfElementUnderCursor + 1;
                            }
                        }
                    }
                    else
                    {
                        // index to be for ourselves
                        pos = indexOfDraggingItem;
                    }
                }
            }
            else
            {
                pos = controlUnderCursor.Items.Count;
            }

            return pos;
        }

        /// <summary>
        /// Moves the placeholder for this insertion by the distance from the last position to the given one.
        /// </summary>
        /// <param name="actual"></param>
        void UpdatePlaceholder(Point actual)
        {
            // Moves by the step since the last event. At 0 on the first move the width or height
            // is taken from the element's first visual child, or from the element itself.
            double amountx = actual.X - this.origin.X;
            double amounty = actual.Y - this.origin.Y;

            Rect r = adorner.PlaceholderRect;
            r.X += amountx;
            r.Y += amounty;

            if (r.Width == 0 || r.Height == 0)
            {
                FrameworkElement child = null;
                if (VisualTreeHelper.GetChildrenCount(draggingObject) > 0)
                    child = VisualTreeHelper.GetChild(draggingObject, 0) as FrameworkElement;

                if (r.Width == 0)
                {
                    if (child != null)
                        r.Width = child.ActualWidth;
                    else
                        r.Width = draggingObject.ActualWidth;
                }
                if (r.Height == 0)
                {
                    if (child != null)
                        r.Height = child.ActualHeight;
                    else
                        r.Height = draggingObject.ActualHeight;
                }

            }

            adorner.PlaceholderRect = r;
        }

        /// <summary>
        /// Retrieves the element (vertical layout) that's directly underneath the cursor.
        /// </summary>
        FrameworkElement GetVertElementUnderneath(ItemsControl parent, Point actual)
        {
            int index = -1;
            double runningHeight = 0;
            for (int i = 0; i < parent.Items.Count; ++i)
            {
                // Containers are summed in order, so this expects them stacked with no gaps or
                // margins from the top of the list.
                FrameworkElement elem = parent.ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
                if (elem == null)
                {
                    // an item in the items control can be null/not a framework element
                    // if the item is being repositioned (for real and not in an adorner).
                    continue;
                }
                // Heights are summed until the total passes the cursor Y. With heights 20 and 30,
                // Y=25 gives index 1, and Y=60 gives null.
                runningHeight += elem.ActualHeight;

                if (runningHeight > actual.Y)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
                return null;

            FrameworkElement target = parent.ItemContainerGenerator.ContainerFromIndex(index) as FrameworkElement;
            return target;
        }

        /// <summary>
        /// Retrieves the element (horizontal layout) that's directly underneath the cursor.
        /// </summary>
        FrameworkElement GetHorizElementUnderneath(ItemsControl parent, Point actual)
        {
            int index = -1;
            double runningWidth = 0;
            for (int i = 0; i < parent.Items.Count; ++i)
            {
                FrameworkElement elem = parent.ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
                if (elem == null)
                {
                    // an item in the items control can be null/not a framework element
                    // if the item is being repositioned (for real and not in an adorner).
                    continue;
                }
                // Widths are summed as heights are in the vertical search; with widths 40 and 40,
                // X=50 gives index 1.
                runningWidth += elem.ActualWidth;

                if (runningWidth > actual.X)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
                return null;

            FrameworkElement target = parent.ItemContainerGenerator.ContainerFromIndex(index) as FrameworkElement;
            return target;
        }

        /// <summary>
        /// Returns the ItemsControl of the topmost manager under the point whose outermost element
        /// is not the one being dragged, so a field cannot be dropped into itself. It returns null
        /// if none has an ItemsControl outside it that shares its DataContext.
        /// </summary>
        FrameworkElement GetFirstHitManager(Point actual)
        {
            List<FrameworkElement> elems = new List<FrameworkElement>();
            VisualTreeHelper.HitTest(this.obj, null, a =>
            {
                FrameworkElement feHit = a.VisualHit as FrameworkElement;
                // Every hit is collected, not just the top one, so nested managers are found from
                // the innermost out.
                if (feHit != null && !elems.Contains(feHit) && (feHit.DataContext is Manager))
                    elems.Add(feHit);

                return HitTestResultBehavior.Continue;
            },
                    new PointHitTestParameters(actual));


            ItemsControl ic = null;

            var res = elems.FirstOrDefault(p =>
                {
                    // Reset for each candidate so an ItemsControl from a rejected manager is not
                    // returned.
                    ic = null;
                    FrameworkElement current = p;
                    object target = p.DataContext;

                    // this element could have an outer one that also has the same datacontext
                    // such as an outer ScrollViewer has the same data context as the ViewManager
                    FrameworkElement furtherward;
                    while (current.DataContext == target)
                    {
                        furtherward = VisualTreeHelper.GetParent(current) as FrameworkElement;
                        if (furtherward != null && furtherward.DataContext == target)
                        {
                            current = furtherward;
                            if (furtherward is ItemsControl)
                            {
                                ic = furtherward as ItemsControl;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }



                    return (current != draggingObject);
                }
                );


            return ic;

        }
    }
}

/*
 * Stacks its children top to bottom, each as tall as it asks and all as wide as the panel. Measure
 * gives each child the height left after the ones above it, then caps the result to the offered
 * size and applies the fill flags. Arrange places children one under another using the sizes from
 * that pass.
 */
using System;
using System.Linq;
using System.Windows;

namespace BaseTypesControlLib.Controls
{
    public class VerticalManager: ManagerPanel
    {
        #region Override properties

        protected override Size MeasureOverride(Size availableSize)
        {
            Size freeSize = availableSize;

            if (HorizontalScroll)
                freeSize.Width = MAX_SIZE;
            if (VerticalScroll)
                freeSize.Height = MAX_SIZE;

            Size desiredSize = new Size();
            UIElement currentChild = null;
            for (int i = 0; i < Children.Count; i++)
            {
                UIElement child = Children[i];
                // The previous child's height is taken off before measuring the next. With 100
                // offered and a first child wanting 60, the second is offered 40, and the space
                // never goes below 0.
                if (currentChild != null)
                {
                    freeSize.Height -= currentChild.DesiredSize.Height;
                    if (freeSize.Height < 0)
                        freeSize.Height = 0;
                }
                
                child.Measure(freeSize);
                desiredSize.Height += child.DesiredSize.Height;

                desiredSize.Width = Math.Max(desiredSize.Width, child.DesiredSize.Width);

                currentChild = child;
            }

            //If the desired size is bigger thant the space we have, limit it.
            if (desiredSize.Width > availableSize.Width)
                desiredSize.Width = availableSize.Width;
            if (desiredSize.Height > availableSize.Height)
                desiredSize.Height = availableSize.Height;

            // The fill flags are applied after the cap, so the result never exceeds the available
            // size. An unbounded width or height, as in the designer's expanded view, is not filled.
            if (UseAllWidth && desiredSize.Width < availableSize.Width && !double.IsInfinity(availableSize.Width))
                desiredSize.Width = availableSize.Width;
            if (UseAllHeight && desiredSize.Height < availableSize.Height && !double.IsInfinity(availableSize.Height))
                desiredSize.Height = availableSize.Height;

            return desiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double heightOfUsedSpace = 0;
            for (int i = 0; i < Children.Count; i++)
            {
                UIElement child = Children[i];
                // Every child gets the panel's own DesiredSize width, not its own, so narrower
                // children are stretched to the widest; finalSize is not used.
                child.Arrange(new Rect(new Point(0, heightOfUsedSpace), new Size(DesiredSize.Width, child.DesiredSize.Height)));
                heightOfUsedSpace += child.DesiredSize.Height;
            }
            return DesiredSize;
        }
        #endregion
    }
}

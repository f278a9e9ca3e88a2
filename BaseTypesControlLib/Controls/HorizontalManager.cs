using System;
using System.Windows;
using System.Windows.Controls;

namespace BaseTypesControlLib.Controls
{
	public class HorizontalManager : ManagerPanel
	{
		#region Methods

		/// <summary>
		/// Lays children left to right. Each child is offered only the width left after the earlier
		/// ones. For example, with 300 offered and a first child 120 wide, the second child is
		/// offered 180.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			Size available = availableSize;
			if (HorizontalScroll)
				available.Width = MAX_SIZE;
			if (VerticalScroll)
				available.Height = MAX_SIZE;
			Size desired = new Size();
			UIElement lastElement = null;

			for (int index = 0; index < Children.Count; ++index)
			{
				UIElement element = Children[index];

				// Remove size of previous item from available
				if (lastElement != null)
				{
					// The remainder is floored at zero, so children past the edge are measured
					// with no width.
					available.Width -= lastElement.DesiredSize.Width;
					if (available.Width < 0.0) available.Width = 0.0;
				}

				element.Measure(available);

				// Desired size is sum of sizes of items, maximum of heights
				desired.Width += element.DesiredSize.Width;
				desired.Height = Math.Max(desired.Height,
										  element.DesiredSize.Height);
				lastElement = element;
			}

			// The result is clamped to the original size, not the scroll-enlarged one. UseAll
			// flags then stretch it up to that size; an unbounded width or height is not filled.
			if (desired.Width > availableSize.Width)
				desired.Width = availableSize.Width;

			if (desired.Height > availableSize.Height)
				desired.Height = availableSize.Height;

			if (UseAllWidth && desired.Width < availableSize.Width && !double.IsInfinity(availableSize.Width))
				desired.Width = availableSize.Width;

			if (UseAllHeight && desired.Height < availableSize.Height && !double.IsInfinity(availableSize.Height))
				desired.Height = availableSize.Height;

			return desired;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double x = 0;
			for (int index = 0; index < Children.Count; ++index)
			{
				UIElement element = Children[index];
				// Every child gets its desired width and the panel's full desired height. Child
				// positions accumulate from x = 0.
				element.Arrange(new Rect(new Point(x, 0.0),
										 new Size(element.DesiredSize.Width,
												  DesiredSize.Height)));
				x += element.DesiredSize.Width;
			}
			return DesiredSize;
		}

		#endregion
	}
}

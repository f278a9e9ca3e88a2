/*
 * Adorner that draws two overlay rectangles on its element: a solid black insertion rectangle and
 * a translucent red placeholder with a red outline. Setting either rectangle does not redraw the
 * adorner by itself.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace BBInterfaceNET.Designer.Views
{
	public class ControlAdorner : Adorner
	{
		private Brush brush;
		private Pen pen;
		private Rect insertRect;
		private Rect placeholderRect;

		public ControlAdorner(UIElement adornedElement)
			: base(adornedElement)
		{
			// An alpha of 50 out of 255 makes the fill about 20% opaque.
			brush = new SolidColorBrush(Color.FromArgb(50, 255, 0, 0));
			pen = new Pen(Brushes.Red, 1);
		}

		public Rect InsertionRect
		{
			get { return insertRect; }
			set { insertRect = value; }
		}

		public Rect PlaceholderRect
		{
			get { return placeholderRect; }
			set { placeholderRect = value; }
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			// The insertion rectangle is drawn first, so the placeholder paints over it where they
			// overlap.
			drawingContext.DrawRectangle(Brushes.Black, null, InsertionRect);
			drawingContext.DrawRectangle(brush, pen, PlaceholderRect);
		}
	}
}

/*
 * Post-processes WrapPanel's measure. When VerticalScroll is on, the height limit is raised to
 * MAX_SIZE before the base measure runs. The base height is then capped at the limit in use, the
 * width is replaced by any finite offered width, and UseAllHeight stretches the height to a finite
 * limit. HorizontalScroll and UseAllWidth are registered and exposed through the interfaces, but
 * measure doesn't read them, and arrangement is left to WrapPanel.
 */
using System.Windows;
using System.Windows.Controls;
using BaseTypesLib.Interfaces;

namespace BaseTypesControlLib.Controls
{
	/// <summary>
	/// A wrapping panel that reports the full offered width, unless that width is unbounded. It can
	/// grow vertically when VerticalScroll is set.
	/// </summary>
	public class WrapManager : WrapPanel, IUseAllWidth, IUseAllHeight
	{
		/// <summary>
		/// A large finite height, so with VerticalScroll and UseAllHeight both on, the panel
		/// reports a height of 262143 rather than leaving it unfilled.
		/// </summary>
		protected const int MAX_SIZE = 262143;

		#region Properties

		public static readonly DependencyProperty UseAllWidthProperty;
		public static readonly DependencyProperty UseAllHeightProperty;
		public static readonly DependencyProperty VerticalScrollProperty;
		public static readonly DependencyProperty HorizontalScrollProperty;

		#endregion

		#region Constructor

		/// <summary>
		/// Sets no DefaultStyleKey; as a panel it has no control template.
		/// </summary>
		public WrapManager()
		{
		}

		#endregion

		#region Methods

		protected override Size MeasureOverride(Size constraint)
		{
			// constraint is a local copy of the struct, so the raised height stays within this
			// measure.
			if (VerticalScroll) constraint.Height = MAX_SIZE;

			var r = base.MeasureOverride(constraint);
			// Capped against the height in use, which is MAX_SIZE when VerticalScroll is set.
			if (r.Height > constraint.Height)
				r.Height = constraint.Height;

			// The width is taken from the constraint whether or not UseAllWidth is set; an unbounded
			// width keeps the width the children need.
			if (!double.IsInfinity(constraint.Width))
				r.Width = constraint.Width;
			// Example: offered 400 by 300 with children needing 120 high gives 400 by 120, or 400
			// by 300 with UseAllHeight.
			if (UseAllHeight && !double.IsInfinity(constraint.Height))
				r.Height = constraint.Height;

			return r;
		}

		#endregion

		#region DependencyProperties

		static WrapManager()
		{
			FrameworkPropertyMetadata propertyMetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			UseAllWidthProperty =
				DependencyProperty.Register("UseAllWidth",
											typeof(bool),
											typeof(WrapManager),
											propertyMetadata);

			propertyMetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			UseAllHeightProperty =
				DependencyProperty.Register("UseAllHeight",
											typeof(bool),
											typeof(WrapManager),
											propertyMetadata);

			propertyMetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			VerticalScrollProperty =
				DependencyProperty.Register("VerticalScroll",
											typeof(bool), typeof(WrapManager),
											propertyMetadata);

			propertyMetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			HorizontalScrollProperty =
				DependencyProperty.Register("HorizontalScroll",
											typeof(bool),
											typeof(WrapManager),
											propertyMetadata);
		}

		public bool UseAllWidth
		{
			get { return (bool) GetValue(UseAllWidthProperty); }
			set { SetValue(UseAllWidthProperty, value); }
		}

		public bool UseAllHeight
		{
			get { return (bool) GetValue(UseAllHeightProperty); }
			set { SetValue(UseAllHeightProperty, value); }
		}

		public bool VerticalScroll
		{
			get { return (bool) GetValue(VerticalScrollProperty); }
			set { SetValue(VerticalScrollProperty, value); }
		}

		public bool HorizontalScroll
		{
			get { return (bool) GetValue(HorizontalScrollProperty); }
			set { SetValue(HorizontalScrollProperty, value); }
		}

		#endregion
	}
}

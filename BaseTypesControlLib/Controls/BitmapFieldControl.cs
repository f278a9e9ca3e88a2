/*
 * Declares a templated control with three dependency properties that each force a new measure and
 * arrange when they change: integer HorizontalSpace and VerticalSpace, both 0 by default, and a
 * string Bitmap, null by default. The static constructor registers them once for the type before
 * any instance exists. The instance constructor sets DefaultStyleKey so the style keyed to this
 * type supplies the visuals.
 */
using System.Windows;

namespace BaseTypesControlLib.Controls
{
	public class BitmapFieldControl : FieldControl
	{
		#region Properties

		public static readonly DependencyProperty HorizontalSpaceProperty;
		public static readonly DependencyProperty VerticalSpaceProperty;
		public static readonly DependencyProperty BitmapProperty;

		#endregion

		#region Constructor

		public BitmapFieldControl()
		{
			DefaultStyleKey = typeof(BitmapFieldControl);
		}

		#endregion

		#region DependencyProperties

		static BitmapFieldControl()
		{
			// Each default must be boxed as the property's own type: 0 here is an int, and a 0.0
			// would make Register throw for an int property.
			FrameworkPropertyMetadata propertymetadata =
				new FrameworkPropertyMetadata(0,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			HorizontalSpaceProperty =
				DependencyProperty.Register("HorizontalSpace",
											typeof(int),
											typeof(BitmapFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(0,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			VerticalSpaceProperty =
				DependencyProperty.Register("VerticalSpace",
											typeof(int),
											typeof(BitmapFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(null,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			BitmapProperty =
				DependencyProperty.Register("Bitmap",
											typeof(string),
											typeof(BitmapFieldControl),
											propertymetadata);
		}

		public int HorizontalSpace
		{
			get { return (int)GetValue(HorizontalSpaceProperty); }
			set { SetValue(HorizontalSpaceProperty, value); }
		}

		public int VerticalSpace
		{
			get { return (int)GetValue(VerticalSpaceProperty); }
			set { SetValue(VerticalSpaceProperty, value); }
		}

		/// <summary>
		/// Only stored; this class neither loads nor checks the string.
		/// </summary>
		public string Bitmap
		{
			get { return (string)GetValue(BitmapProperty); }
			set { SetValue(BitmapProperty, value); }
		}

		#endregion
	}
}

using System.Windows;

namespace BaseTypesControlLib.Controls
{
	public class SeparatorFieldControl : FieldControl
	{
		#region Properties

		public static readonly DependencyProperty IsHorizontalProperty;

		#endregion

		#region Constructor

		public SeparatorFieldControl()
		{
			DefaultStyleKey = typeof(SeparatorFieldControl);
		}

		#endregion

		#region Methods

		/// <summary>
		/// The separator fills the offered length along its axis and is fixed at 3 across it. A
		/// horizontal separator is constraint-width by 3 high; either leaves an unbounded length
		/// unfilled, as in the designer's expanded view.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			Size size = new Size();

			if (IsHorizontal)
			{
				if (!double.IsInfinity(constraint.Width))
					size.Width = constraint.Width;
				size.Height = 3.0;
			}
			else
			{
				if (!double.IsInfinity(constraint.Height))
					size.Height = constraint.Height;
				size.Width = 3.0;
			}

			return size;
		}

		#endregion

		#region DependencyProperties

		static SeparatorFieldControl()
		{
			// Defaults to horizontal.
			FrameworkPropertyMetadata propertymetadata =
				new FrameworkPropertyMetadata(true,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			IsHorizontalProperty =
				DependencyProperty.Register("IsHorizontal",
											typeof(bool),
											typeof(SeparatorFieldControl),
											propertymetadata);
		}

		public bool IsHorizontal
		{
			get { return (bool)GetValue(IsHorizontalProperty); }
			set { SetValue(IsHorizontalProperty, value); }
		}

		#endregion
	}
}

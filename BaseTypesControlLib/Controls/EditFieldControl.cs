/*
 * Combines Label and Text into DisplayText during measure and decides whether the text begins on
 * the line after the label. MeasureOverride measures the label plus the text's first word in the
 * control's font. When that run is wider than the offered width, it inserts a line break after the
 * label. It stores the result in DisplayText and only then calls the base measure, so the template
 * measures the final string.
 */
using System.Windows;
using System.Windows.Media;

namespace BaseTypesControlLib.Controls
{
	public class EditFieldControl : FieldControl
	{
		#region Properties

		public static readonly DependencyProperty LabelProperty;
		public static readonly DependencyProperty TextProperty;
		public static readonly DependencyProperty DisplayTextProperty;

		#endregion

		#region Constructor

		public EditFieldControl()
		{
			DefaultStyleKey = typeof(EditFieldControl);
		}

		#endregion

		#region Methods

		protected override Size MeasureOverride(Size constraint)
		{
			string label = Label;
			string text = Text;
			// Null becomes empty so the concatenation and Split work; Split on any string returns
			// at least one element, so texts[0] exists.
			if (label == null) label = "";
			if (text == null) text = "";
			string[] texts = text.Split(new char[] { ' ', '\n' });
			var ft = new FormattedText(label + texts[0],
									   System.Globalization.
										   CultureInfo.CurrentCulture,
									   FlowDirection.LeftToRight,
									   new Typeface(FontFamily, FontStyle,
													FontWeight,
													FontStretch), FontSize,
									   Brushes.Black);
			// Example: Label "Size: " and Text "12 cm" measure "Size: 12"; if that is wider than
			// the constraint, DisplayText becomes "Size: \n12 cm". An infinite width never breaks
			// the line.
			if (ft.Width > constraint.Width)
			{
				text = label + "\n" + text;
			}
			else
			{
				text = label + text;
			}
			// DisplayText affects measure, so a changed value asks for another measure; that pass
			// computes the same string, so layout settles.
			DisplayText = text;
			Size size = base.MeasureOverride(constraint);

			// Takes the full offered width; an unbounded width is not filled.
			if (!double.IsInfinity(constraint.Width))
				size.Width = constraint.Width;

			return size;
		}

		#endregion

		#region DependencyProperties

		static EditFieldControl()
		{
			FrameworkPropertyMetadata propertymetadata =
				new FrameworkPropertyMetadata(string.Empty,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			LabelProperty =
				DependencyProperty.Register("Label",
											typeof(string),
											typeof(EditFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(string.Empty,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			TextProperty =
				DependencyProperty.Register("Text",
											typeof(string),
											typeof(EditFieldControl),
											propertymetadata);
			propertymetadata =
				new FrameworkPropertyMetadata(string.Empty,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			DisplayTextProperty =
				DependencyProperty.Register("DisplayText",
											typeof(string),
											typeof(EditFieldControl),
											propertymetadata);
		}

		public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Overwritten by every measure pass, so a value set from outside lasts only until the next
		/// layout.
		/// </summary>
		public string DisplayText
		{
			get { return (string)GetValue(DisplayTextProperty); }
			set { SetValue(DisplayTextProperty, value); }
		}

		#endregion
	}
}

/*
 * Adds two layout-affecting dependency properties to FieldControl: UseAllWidth, false by default
 * and the member that fulfils IUseAllWidth, and Text, null by default. The static constructor
 * registers both, and the instance constructor selects this type's default style.
 */
using System.Windows;
using BaseTypesLib.Interfaces;

namespace BaseTypesControlLib.Controls
{
	public class LabelFieldControl : FieldControl, IUseAllWidth
	{
		#region Properties

		public static readonly DependencyProperty UseAllWidthProperty;
		public static readonly DependencyProperty TextProperty;

		#endregion

		#region -- Constructor --

		public LabelFieldControl()
		{
			DefaultStyleKey = typeof(LabelFieldControl);
		}

		#endregion

		#region DependencyProperties

		static LabelFieldControl()
		{
			FrameworkPropertyMetadata propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			UseAllWidthProperty =
				DependencyProperty.Register("UseAllWidth",
											typeof(bool),
											typeof(LabelFieldControl),
											propertymetadata);

			// Text starts as null, unlike EditFieldControl's empty-string defaults, so bindings
			// and templates see null until a value is set.
			propertymetadata =
				new FrameworkPropertyMetadata(null,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			TextProperty =
				DependencyProperty.Register("Text",
											typeof(string),
											typeof(LabelFieldControl),
											propertymetadata);
		}

		/// <summary>
		/// Stored only; this class doesn't read it during layout.
		/// </summary>
		public bool UseAllWidth
		{
			get { return (bool)GetValue(UseAllWidthProperty); }
			set { SetValue(UseAllWidthProperty, value); }
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		#endregion
	}
}

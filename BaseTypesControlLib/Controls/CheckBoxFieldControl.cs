/*
 * Extends ButtonFieldControl with two bool dependency properties, both false by default and both
 * forcing a new measure and arrange when they change: UseAllWidth, which fulfils IUseAllWidth, and
 * Checked. The static constructor registers them, and the instance constructor selects this type's
 * default style.
 */
using System.Windows;
using BaseTypesLib.Interfaces;

namespace BaseTypesControlLib.Controls
{
	public class CheckBoxFieldControl : ButtonFieldControl, IUseAllWidth
	{
		#region Properties

		public static readonly DependencyProperty UseAllWidthProperty;
		public static readonly DependencyProperty CheckedProperty;

		#endregion

		#region Constructor

		public CheckBoxFieldControl()
		{
			DefaultStyleKey = typeof(CheckBoxFieldControl);
		}

		#endregion

		#region DependencyProperties

		static CheckBoxFieldControl()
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
											typeof(CheckBoxFieldControl),
											propertymetadata);

			// Each property needs a fresh metadata object, because WPF rejects metadata that is
			// already tied to another registered property.
			propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			CheckedProperty =
				DependencyProperty.Register("Checked",
											typeof(bool),
											typeof(CheckBoxFieldControl),
											propertymetadata);
		}

		public bool UseAllWidth
		{
			get { return (bool)GetValue(UseAllWidthProperty); }
			set { SetValue(UseAllWidthProperty, value); }
		}

		/// <summary>
		/// This class never changes Checked itself; it holds whatever is set or bound.
		/// </summary>
		public bool Checked
		{
			get { return (bool)GetValue(CheckedProperty); }
			set { SetValue(CheckedProperty, value); }
		}

		#endregion
	}
}

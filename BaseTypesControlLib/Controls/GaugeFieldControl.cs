/*
 * Draws a gauge whose template supplies a track element and an indicator element, found by name in
 * OnApplyTemplate. Changing Value, Minimum (default 0) or Maximum (default 100) runs a callback
 * that first recomputes PercentValue as a truncated integer percentage. It then sets the
 * indicator's width to that share of the track's actual width, and a SizeChanged handler repeats
 * this width step so the bar follows layout. Before the template is applied the width step does
 * nothing. The other bool and string properties are only stored here, and measure reports the full
 * offered width.
 */
using System;
using System.Windows;

namespace BaseTypesControlLib.Controls
{
	/// <summary>
	/// These attributes only advertise the part names to tools; a template without the parts still
	/// loads, and the fields then stay null.
	/// </summary>
	[TemplatePart(Name = "PART_Track", Type = typeof(FrameworkElement))]
	[TemplatePart(Name = "PART_Indicator", Type = typeof(FrameworkElement))]
	public class GaugeFieldControl : FieldControl
	{
		/// <summary>
		/// Both fields are set in OnApplyTemplate and stay null if a part is missing or isn't a
		/// FrameworkElement; UpdateIndicator needs both.
		/// </summary>
		private FrameworkElement indicator;
		private FrameworkElement track;

		#region Properties

		public static readonly DependencyProperty LabelProperty;
		public static readonly DependencyProperty EditableProperty;
		public static readonly DependencyProperty ReadOnlyProperty;
		public static readonly DependencyProperty LabelAsProgressProperty;
		public static readonly DependencyProperty NoTextProperty;
		public static readonly DependencyProperty PercentProperty;
		/// <summary>
		/// PercentValue is derived: UpdatePercentValue overwrites it, and it has no change
		/// callback. Setting it directly doesn't resize the indicator and lasts only until Value,
		/// Minimum or Maximum next changes.
		/// </summary>
		public static readonly DependencyProperty PercentValueProperty;
		public static readonly DependencyProperty MinimumProperty;
		public static readonly DependencyProperty MaximumProperty;
		public static readonly DependencyProperty ValueProperty;

		#endregion

		#region Constructor

        public GaugeFieldControl()
		{
			DefaultStyleKey = typeof(GaugeFieldControl);
			// The indicator width depends on the track's ActualWidth, and the property callbacks
			// alone wouldn't notice when the control is resized.
			SizeChanged += GaugeFieldControl_SizeChanged;
		}

		#endregion

		void GaugeFieldControl_SizeChanged(object sender,
										   SizeChangedEventArgs e)
		{
			UpdateIndicator();
		}

		#region Methods

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			track = GetTemplateChild("PART_Track") as FrameworkElement;
			// The indicator isn't sized here; the SizeChanged raised by the first layout pass does
			// it.
			indicator = GetTemplateChild("PART_Indicator") as FrameworkElement;
		}

		/// <summary>
		/// The control reports the full offered width, so the gauge stretches across its
		/// container. An unbounded width is not filled.
		/// </summary>
		protected override Size MeasureOverride(Size constraint)
		{
			Size size = base.MeasureOverride(constraint);

			if (!double.IsInfinity(constraint.Width))
				size.Width = constraint.Width;

			return size;
		}

		#endregion

		#region DependencyProperties

		static GaugeFieldControl()
		{
			// Label defaults to null, Editable to true and the remaining bool flags to false; the
			// int defaults are boxed ints to match typeof(int).
			FrameworkPropertyMetadata propertymetadata =
				new FrameworkPropertyMetadata(
				null,
				FrameworkPropertyMetadataOptions.AffectsMeasure |
				FrameworkPropertyMetadataOptions.AffectsArrange);
			LabelProperty =
				DependencyProperty.Register("Label",
											typeof(string),
											typeof(GaugeFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(true,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			EditableProperty =
				DependencyProperty.Register("Editable",
											typeof(bool),
											typeof(GaugeFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			ReadOnlyProperty =
				DependencyProperty.Register("ReadOnly",
											typeof(bool),
											typeof(GaugeFieldControl),
											propertymetadata);
			propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			LabelAsProgressProperty =
				DependencyProperty.Register("LabelAsProgress",
											typeof(bool),
											typeof(GaugeFieldControl),
											propertymetadata);
			propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			NoTextProperty =
				DependencyProperty.Register("NoText",
											typeof(bool),
											typeof(GaugeFieldControl),
											propertymetadata);
			propertymetadata =
				new FrameworkPropertyMetadata(false,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			PercentProperty =
				DependencyProperty.Register("Percent",
											typeof(bool),
											typeof(GaugeFieldControl),
											propertymetadata);
			propertymetadata =
				new FrameworkPropertyMetadata(0,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange);
			PercentValueProperty =
				DependencyProperty.Register("PercentValue",
											typeof(int),
											typeof(GaugeFieldControl),
											propertymetadata);

			// Minimum and Maximum are not coerced against each other; with Minimum 100 and Maximum
			// 0, Value 25 gives (25 - 100) * 100 / (0 - 100) = 75.
			propertymetadata =
				new FrameworkPropertyMetadata(0,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange,
											  OnMinimumPropertyChanged);
			MinimumProperty =
				DependencyProperty.Register("Minimum",
											typeof(int),
											typeof(GaugeFieldControl),
											propertymetadata);

			propertymetadata =
				new FrameworkPropertyMetadata(100,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange,
											  OnMaximumPropertyChanged);

			MaximumProperty =
				DependencyProperty.Register("Maximum",
											typeof(int),
											typeof(GaugeFieldControl),
											propertymetadata);

			// Value isn't clamped to the range: Value 150 on 0..100 gives PercentValue 150 and an
			// indicator one and a half times the track's width.
			propertymetadata =
				new FrameworkPropertyMetadata(0,
											  FrameworkPropertyMetadataOptions.
												  AffectsMeasure |
											  FrameworkPropertyMetadataOptions.
												  AffectsArrange,
											  OnValuePropertyChanged);
			ValueProperty =
				DependencyProperty.Register("Value",
											typeof(int),
											typeof(GaugeFieldControl),
											propertymetadata);
		}

		/// <summary>
		/// Label, Editable, ReadOnly, LabelAsProgress, NoText and Percent are only stored; no code
		/// in this class reads them.
		/// </summary>
		public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		public bool Editable
		{
			get { return (bool)GetValue(EditableProperty); }
			set { SetValue(EditableProperty, value); }
		}

		public bool ReadOnly
		{
			get { return (bool)GetValue(ReadOnlyProperty); }
			set { SetValue(ReadOnlyProperty, value); }
		}

		public bool LabelAsProgress
		{
			get { return (bool)GetValue(LabelAsProgressProperty); }
			set { SetValue(LabelAsProgressProperty, value); }
		}

		public bool NoText
		{
			get { return (bool)GetValue(NoTextProperty); }
			set { SetValue(NoTextProperty, value); }
		}

		public bool Percent
		{
			get { return (bool)GetValue(PercentProperty); }
			set { SetValue(PercentProperty, value); }
		}

		public int PercentValue
		{
			get { return (int)GetValue(PercentValueProperty); }
			set { SetValue(PercentValueProperty, value); }
		}

		public int Minimum
		{
			get { return (int)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		public int Maximum
		{
			get { return (int)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public int Value
		{
			get { return (int)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		#endregion

		#region Changed Stuff

		/// <summary>
		/// All three callbacks run the same two steps in this order, because UpdateIndicator reads
		/// the PercentValue that UpdatePercentValue has just written.
		/// </summary>
		static void OnMinimumPropertyChanged(DependencyObject o,
											 DependencyPropertyChangedEventArgs e)
		{
			GaugeFieldControl gauge = o as GaugeFieldControl;
			if (gauge != null)
			{
				gauge.UpdatePercentValue();
				gauge.UpdateIndicator();
			}
		}

		static void OnMaximumPropertyChanged(DependencyObject o,
											 DependencyPropertyChangedEventArgs e)
		{
			GaugeFieldControl gauge = o as GaugeFieldControl;
			if (gauge != null)
			{
				gauge.UpdatePercentValue();
				gauge.UpdateIndicator();
			}
		}

		static void OnValuePropertyChanged(DependencyObject o,
										   DependencyPropertyChangedEventArgs e)
		{
			GaugeFieldControl gauge = o as GaugeFieldControl;
			if (gauge != null)
			{
				gauge.UpdatePercentValue();
				gauge.UpdateIndicator();
			}
		}

		/// <summary>
		/// For example, PercentValue 40 on a 250-wide track gives an indicator 100 wide; a Value below
		/// Minimum gives an empty indicator. This does nothing until the template parts are found.
		/// </summary>
		void UpdateIndicator()
		{
			// Before the first layout ActualWidth is 0, so the indicator is 0 wide.
			if (track != null && indicator != null)
				indicator.Width = Math.Max(0, PercentValue) / 100.0 * track.ActualWidth;
		}

		/// <summary>
		/// Integer arithmetic truncates toward zero: Value 33 with Minimum 0 and Maximum 200 gives
		/// 3300 / 200 = 16, not 16.5. A negative result is kept here and only clamped in
		/// UpdateIndicator.
		/// </summary>
		void UpdatePercentValue()
		{
			// Equal bounds would divide by zero, so the percentage is pinned at 0 in that case.
			if (Minimum == Maximum)
				PercentValue = 0;

			else
				PercentValue = (Value - Minimum) * 100 / (Maximum - Minimum);
		}

		#endregion
	}
}

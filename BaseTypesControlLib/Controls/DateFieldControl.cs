/*
 * Shows a DateTime as text next to a label, formatted from three settings: Mode picks date, time
 * or both, and DateFormat and TimeFormat pick the pattern for each part. All four properties share
 * one change callback, which rebuilds the format string and writes Date.ToString of it into
 * txtText. Until one of them is changed, no text is written, since WPF raises the callback only on
 * changes.
 */
using System;
using System.Windows;

namespace BaseTypesControlLib.Controls
{
    public class DateFieldControl: LabelAndSelectionPanel
    {
        #region Dependency properties
        /// <summary>
        /// The default DateTime.Now is read once, when the property is registered, so every
        /// instance starts with that same moment rather than the time it was created.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(
            "Date",
            typeof(DateTime),
            typeof(DateFieldControl),
            new FrameworkPropertyMetadata(
                DateTime.Now,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
            "Mode",
            typeof(DateFieldMode),
            typeof(DateFieldControl),
            new FrameworkPropertyMetadata(
                DateFieldMode.DateTime,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        public static readonly DependencyProperty DateFormatProperty = DependencyProperty.Register(
            "DateFormat",
            typeof(DateFormat),
            typeof(DateFieldControl),
            new FrameworkPropertyMetadata(
                DateFormat.Default,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        public static readonly DependencyProperty TimeFormatProperty = DependencyProperty.Register(
            "TimeFormat",
            typeof(TimeFormat),
            typeof(DateFieldControl),
            new FrameworkPropertyMetadata(
                TimeFormat.Default,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));
        #endregion

        #region Properties

        /// <summary>
        /// The date that will be displayed. The hour is used if the mode is set to TimeOfTheDay or FullDate.
        /// </summary>
        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Indicates wich part of the date will be displayed.
        /// </summary>
        public DateFieldMode Mode
        {
            get { return (DateFieldMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public DateFormat DateFormat
        {
            get { return (DateFormat)GetValue(DateFormatProperty); }
            set { SetValue(DateFormatProperty, value); }
        }

        public TimeFormat TimeFormat
        {
            get { return (TimeFormat)GetValue(TimeFormatProperty); }
            set { SetValue(TimeFormatProperty, value); }
        }

        #endregion

        /// <summary>
        /// Any of the four properties lands here, so each change reformats the whole text, even
        /// when only Date changed.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DateFieldControl control = o as DateFieldControl;
            if (control != null)
                control.UpdateText();
        }

        private void UpdateText()
        {
            // ToString with a custom pattern uses the current culture. MMM and dddd give local
            // month and day names, and the / in the Short pattern becomes the culture's date
            // separator.
            txtText.Text = Date.ToString(GetDateFormatString());
        }

        /// <summary>
        /// Date then time joined by a space. DateTime with the defaults gives "d MMM yyyy HH:mm";
        /// Time alone gives "HH:mm".
        /// </summary>
        private string GetDateFormatString()
        {
            // The string starts empty and is built date part first. With Date mode and Full format
            // the result is "dddd, d MMMM yyyy" with no time part.
            string ret = "";
            if (Mode == DateFieldMode.Date || Mode == DateFieldMode.DateTime)
                ret += DateFormatToString(DateFormat);
            // The space goes in only after a date, so Time mode starts with the time.
            if (Mode == DateFieldMode.Time || Mode == DateFieldMode.DateTime)
                ret += (ret.Length > 0 ? " " : "") + TimeFormatToString(TimeFormat);
            return ret;
        }

        /// <summary>
        /// Default, and any value without a case, fall through to the Medium pattern.
        /// </summary>
        private string DateFormatToString(DateFormat format)
        {
            switch (format)
            {
                case DateFormat.Short:
                    return "d/M/yyyy";
                case DateFormat.Medium:
                    return "d MMM yyyy";
                case DateFormat.Long:
                    return "ddd, d MMM yyyy";
                case DateFormat.Full:
                    return "dddd, d MMMM yyyy";
            }
            return "d MMM yyyy";
        }

        /// <summary>
        /// Default and any other value fall back to the Short pattern. HH is the 24-hour clock, so
        /// an afternoon hour of 3 shows as 15.
        /// </summary>
        private string TimeFormatToString(TimeFormat format)
        {
            switch (format)
            {
                case TimeFormat.Short:
                    return "HH:mm";
                case TimeFormat.Long:
                    return "HH:mm:ss";
            }
            return "HH:mm";
        }

    }
}

/*
 * Maps any bound value to a Visibility according to whether it is null, for one-way bindings only,
 * since ConvertBack throws. With Inverse off, a non-null value is Visible; with Inverse on, null
 * is Visible instead. Collapsed picks Collapsed rather than Hidden for the case that is not shown.
 * For example, with Inverse and Collapsed both true, null gives Visible and an object gives
 * Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace BBInterfaceNET.PropertiesWindow.Converters
{
    public class NullToVisibilityConverter : IValueConverter
    {
        private bool _Inverse;
        private bool _Collapsed;
        public bool Inverse
        {
            get { return _Inverse; }
            set { _Inverse = value; }
        }
        public bool Collapsed
        {
            get { return _Collapsed; }
            set { _Collapsed = value; }
        }

        public NullToVisibilityConverter()
        {
            Inverse = false;
            Collapsed = false;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                if (Inverse)
                    return Visibility.Visible;
                if (Collapsed)
                    return Visibility.Collapsed;
                else
                    return Visibility.Hidden;
            }
            else
            {
                if (!Inverse)
                    return Visibility.Visible;
                if (Collapsed)
                    return Visibility.Collapsed;
                else
                    return Visibility.Hidden;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

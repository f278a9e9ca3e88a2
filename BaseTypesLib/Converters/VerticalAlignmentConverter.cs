/*
 * Converts between the model's FieldVerticalAlignment and WPF's VerticalAlignment for data
 * binding, mapping Center, Top and Bottom one-to-one in each direction and falling back to Top for
 * anything else.
 */
using System;
using System.Windows;
using BaseTypesLib.Model;
using System.Globalization;
using System.Windows.Data;

namespace BaseTypesLib.Converters
{
  [ValueConversion(typeof(FieldVerticalAlignment), typeof(VerticalAlignment))]
  public class VerticalAlignmentConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      switch ((FieldVerticalAlignment)value)
      {
        case FieldVerticalAlignment.Center: return VerticalAlignment.Center;
        case FieldVerticalAlignment.Top: return VerticalAlignment.Top;
        case FieldVerticalAlignment.Bottom: return VerticalAlignment.Bottom;
      }

      // Any model value other than the three handled above ends up here and is shown as Top.
      return VerticalAlignment.Top;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      switch ((VerticalAlignment)value)
      {
        case VerticalAlignment.Center: return FieldVerticalAlignment.Center;
        case VerticalAlignment.Top: return FieldVerticalAlignment.Top;
        case VerticalAlignment.Bottom: return FieldVerticalAlignment.Bottom;
      }

      // WPF's Stretch has no model counterpart in this mapping, so it and any other value come
      // back as Top.
      return FieldVerticalAlignment.Top;
    }
  }
}

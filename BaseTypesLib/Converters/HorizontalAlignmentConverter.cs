/*
 * Converts between the model's horizontal alignment and WPF's HorizontalAlignment in both
 * directions, matching Left, Center and Right by name.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BaseTypesLib.Model;

namespace BaseTypesLib.Converters
{    
    [ValueConversion(typeof(FieldHorizontalAlignment), typeof(HorizontalAlignment))]
    public class HorizontalAlignmentConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so it must be a FieldHorizontalAlignment; a null
            // value throws rather than reaching the default.
            switch ((FieldHorizontalAlignment)value)
            {
                case FieldHorizontalAlignment.Center:
                    return HorizontalAlignment.Center;

                case FieldHorizontalAlignment.Left:
                    return HorizontalAlignment.Left;

                case FieldHorizontalAlignment.Right:
                    return HorizontalAlignment.Right;

                // Any value outside the three named members maps to Left.
                default: return HorizontalAlignment.Left;
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            switch ((HorizontalAlignment)value)
            {
                case HorizontalAlignment.Center:
                    return FieldHorizontalAlignment.Center;

                case HorizontalAlignment.Left:
                    return FieldHorizontalAlignment.Left;

                case HorizontalAlignment.Right:
                    return FieldHorizontalAlignment.Right;

                // WPF's Stretch has no model counterpart and lands here, so ConvertBack turns
                // Stretch into FieldHorizontalAlignment.Left.
                default: return FieldHorizontalAlignment.Left;
            }
        }
    }
}

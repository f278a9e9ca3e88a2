/*
 * Maps a field font style to a WPF FontStyle for one-way binding. Only Italic becomes
 * FontStyles.Italic; Plain, Bold and Underlined all give FontStyles.Normal.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BaseTypesLib.Model.Fonts;

namespace BaseTypesLib.Converters
{
    public class FontStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var style = (FieldFontStyle)value;

            if (style == FieldFontStyle.Italic)
                return FontStyles.Italic;

            return FontStyles.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

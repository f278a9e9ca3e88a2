/*
 * Turns the font model into values for WPF bindings: one maps a font style to a font weight, the
 * other maps a font to a size. When no font is set, the size falls back to the project-wide size.
 * Both converters work one way only.
 */
using System;
using ExplorerInfrastructure;

namespace BaseTypesLib.Converters
{
    public class FontWeightConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed FieldFontStyle; Bold yields a bold weight and every other
            // style yields normal weight.
            var val = (BaseTypesLib.Model.Fonts.FieldFontStyle)value;
            if (val == BaseTypesLib.Model.Fonts.FieldFontStyle.Bold)
                return System.Windows.FontWeights.Bold;
            return System.Windows.FontWeights.Normal;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class FontSizeConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var font = (BaseTypesLib.Model.Fonts.Font)value;
            if (font == null)
            {
                var projInfo = ProjectInfo.GetInstance();
                // A project size of 0 falls back to 27, so 0 gives 27.0 and 14 gives 14.0; the
                // result is a double to suit the size binding.
                return (double)(projInfo.FontSize == 0 ? 27 : projInfo.FontSize);
            }
            return (double)font.Height;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

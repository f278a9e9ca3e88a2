/*
 * Chooses the text for a gauge from six values bound in a fixed order: label, value and percent,
 * then the bool flags for label-as-progress, no text and show percent. ConvertBack is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BaseTypesControlLib.Converters
{
    public class GaugeProgressConverter : IMultiValueConverter
    {
		#region IMultiValueConverter Members

		public object Convert(object[] values,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
		{
            string label = (string)values[0];
            int val = (int)values[1];
            int percent = (int) values[2];
            bool labelAsProgress = (bool) values[3];
            bool noText = (bool) values[4];
            bool showPercent = (bool) values[5];
            // Precedence: NoText returns null first, then the percent flag overrides both label
            // and value; Value 30 with percent 15 and the flag set gives "15 %".
            if (noText) return null;
            string text = null;
            if (labelAsProgress) text = label;
            else text = string.Format("{0}", val);
            if (showPercent) text = string.Format("{0} %", percent);
            return text;
        }

		public object[] ConvertBack(object value,
                                    Type[] targetTypes,
                                    object parameter,
                                    CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
    }
}

using System;
using System.Globalization;
using System.Windows.Data;

namespace BaseTypesControlLib.Converters
{
    public class GaugeProgressConverter : IMultiValueConverter
    {
		#region IMultiValueConverter Members

		/// <summary>
		/// Expected order: label, value, percent, LabelAsProgress, NoText, Percent. NoText wins
		/// over everything, and Percent overrides both label and value.
		/// </summary>
		public object Convert(object[] values,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
		{
            string label = (string)values[0];
            int val = (int)values[1];
            int percent = (int) values[2];
            bool lap = (bool) values[3];
            bool notext = (bool) values[4];
            bool pe = (bool) values[5];
            if (notext) return null;
            string v = null;
            if (lap) v = label;
            else v = string.Format("{0}", val);
            // For example, Value 30 with Percent 15 shows "15 %" when the percent flag is set,
            // whatever the label flag says.
            if (pe) v = string.Format("{0} %", percent);
            return v;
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

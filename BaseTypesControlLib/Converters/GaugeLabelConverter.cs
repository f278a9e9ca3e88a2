/*
 * Passes through the label string in values[0] unless the bool in values[1] is true, in which case
 * it returns null. Both casts throw if a bound value arrives with another type, and ConvertBack
 * always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BaseTypesControlLib.Converters
{
	public class GaugeLabelConverter : IMultiValueConverter
	{
		#region IMultiValueConverter Members

		public object Convert(object[] values,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{
			string label = (string)values[0];
			bool labelAsProgress = (bool)values[1];
			if (labelAsProgress) return null;
			return label;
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

/*
 * Turns two bound ints, horizontal space then vertical space, into a Thickness that applies each
 * to both opposite sides; for 4 and 2 the result is left 4, top 2, right 4, bottom 2. Conversion
 * is one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BaseTypesControlLib.Converters
{
	public class BitmapMarginConverter : IMultiValueConverter
	{
		#region IMultiValueConverter Members

		public object Convert(object[] values,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{
			int horizontalSpace = (int)values[0];
			int verticalSpace = (int)values[1];

			return new Thickness(horizontalSpace, verticalSpace, horizontalSpace, verticalSpace);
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

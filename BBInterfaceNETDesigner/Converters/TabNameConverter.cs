/*
 * Reduces a bound path to its last segment for use as a tab title; null stays null, and converting
 * back is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;

namespace BBInterfaceNET.Designer.Converters
{
	public class TabNameConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
			{
				// For example "C:\proj\main.bbfx" becomes "main.bbfx"; a path ending in a
				// separator yields an empty string.
				return Path.GetFileName(value.ToString());
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}

/*
 * Maps a boolean dirty flag to an asterisk marker for bindings: true gives "*", while false or
 * null gives null.
 */
using System;
using System.Windows.Data;

namespace BBInterfaceNET.Designer.Converters
{
	public class DirtyConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value != null)
			{
				// A non-null value must be a boxed bool, or this unboxing cast throws.
				bool isDirty = (bool)value;
				if (isDirty)
					return "*";
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}

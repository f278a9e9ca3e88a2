/*
 * Lets a property grid show a font as an expandable object whose collapsed text is its height and
 * style. A Height of 12 gives text that starts with 12, then a space, then the Style's text. Other
 * values and target types are left to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using BaseTypesLib.Model.Fonts;

namespace BaseTypesLib.TypeConverters
{
    public class FontTypeConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(string) == destinationType)
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }
       
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Font)
            {

                var font = (Font) value;
                return String.Format("{0} {1}", font.Height, font.Style);
            }
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }               
    }
}

/*
 * Formats dates for display as a two-digit day, a two-digit month and a four-digit year joined by
 * dots, whatever the culture; other target types and text parsing are left to the base converter.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace FPUser
{
    public class MyDateTimeConverter : DateTimeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return string.Format("{0:dd.MM.yyyy}", value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

}

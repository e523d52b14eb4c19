using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Formats a number with the format given as ConverterParameter (e.g. "#0.00"); a null value
    /// shows as empty text.
    /// </summary>
    public class NumberFormatAndEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value is IFormattable formattable && parameter != null)
            {
                return formattable.ToString(parameter.ToString(), culture);
            }

            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

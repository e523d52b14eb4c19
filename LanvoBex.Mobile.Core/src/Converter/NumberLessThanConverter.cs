using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// True when the bound number is less than the ConverterParameter. A null value counts as 0,
    /// so a missing text length of "less than 1" reads as empty.
    /// </summary>
    public class NumberLessThanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return NumberGreaterThanConverter.ToDecimal(value) < NumberGreaterThanConverter.ToDecimal(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

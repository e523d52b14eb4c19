using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// True when the bound number is greater than the ConverterParameter (0 when none is given).
    /// A null value counts as 0, so an empty count shows nothing.
    /// </summary>
    public class NumberGreaterThanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ToDecimal(value) > ToDecimal(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        internal static decimal ToDecimal(object value)
        {
            if (value == null)
            {
                return 0m;
            }

            return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }
}

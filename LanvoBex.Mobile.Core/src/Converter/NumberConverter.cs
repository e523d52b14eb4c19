using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Shows a number (int?, decimal?) in an entry and reads the typed text back into the bound
    /// type. An empty or unreadable entry gives null.
    /// </summary>
    public class NumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            if (string.IsNullOrWhiteSpace(text)
                || !decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var number))
            {
                return null;
            }

            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type == typeof(object) || type == typeof(string))
            {
                return number;
            }

            try
            {
                return System.Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                return null;
            }
        }
    }
}

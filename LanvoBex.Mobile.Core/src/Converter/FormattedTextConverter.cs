using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Shows an 11-digit mobile number in groups of 3, 4 and 4 (e.g. "138 0013 8000"); any other
    /// text is shown as it is.
    /// </summary>
    public class FormattedTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString()?.Trim();
            if (text == null || text.Length != 11)
            {
                return text;
            }

            return $"{text.Substring(0, 3)} {text.Substring(3, 4)} {text.Substring(7, 4)}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

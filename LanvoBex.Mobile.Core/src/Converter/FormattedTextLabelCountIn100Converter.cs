using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Shows how many of the 100 allowed characters a text uses, e.g. "12/100".
    /// </summary>
    public class FormattedTextLabelCountIn100Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{(value as string)?.Length ?? 0}/100";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

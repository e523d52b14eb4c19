using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Gives the text of a span that separates two parts of a line: " | " (or the
    /// ConverterParameter) when the bound value is present, that is non-empty text or true, and
    /// nothing otherwise, so a missing part leaves no stray divider.
    /// </summary>
    public class FormattedTextDividerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var present = value is bool flag ? flag : !string.IsNullOrWhiteSpace(value?.ToString());
            if (!present)
            {
                return string.Empty;
            }

            return parameter?.ToString() ?? " | ";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

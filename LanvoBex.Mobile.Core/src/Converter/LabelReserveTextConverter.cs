using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Bound to a tag's IsVisible: while the tag shows, gives the ConverterParameter (placeholder
    /// text drawn in a transparent span) so the title leaves room for the tag; otherwise nothing.
    /// </summary>
    public class LabelReserveTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool visible && visible ? parameter?.ToString() ?? string.Empty : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

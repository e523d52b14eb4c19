using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Gives the text of the red span after a caption: "*" when the field must be filled in, and
    /// nothing otherwise.
    /// </summary>
    public class LabelMustInputSpanTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool mustInput && mustInput ? "*" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

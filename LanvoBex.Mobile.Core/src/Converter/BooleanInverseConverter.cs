using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Turns true into false and anything else (false, null) into true, both ways.
    /// </summary>
    public class BooleanInverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}

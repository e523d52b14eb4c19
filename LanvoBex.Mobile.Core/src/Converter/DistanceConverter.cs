using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Helpers;
using MvvmCross.Converters;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Shows a distance in metres as short text through DistanceHelper; null gives the unknown text.
    /// </summary>
    public class DistanceConverter : IValueConverter, IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DistanceHelper.DistanceText(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

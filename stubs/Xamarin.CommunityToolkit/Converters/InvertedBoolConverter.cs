// Stand-in for Xamarin.CommunityToolkit (Converters): InvertedBoolConverter, turns true into false and back.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class InvertedBoolConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        static object Invert(object value) => value is bool flag
            ? !flag
            : throw new ArgumentException("Value is not a valid boolean", nameof(value));
    }
}

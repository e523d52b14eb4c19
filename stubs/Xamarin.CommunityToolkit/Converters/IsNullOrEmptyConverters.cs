// Stand-in for Xamarin.CommunityToolkit (Converters): IsNullOrEmptyConverter / IsNotNullOrEmptyConverter
// (null, an empty or blank string and an empty collection count as empty).
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class IsNullOrEmptyConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        internal static bool IsEmpty(object value)
        {
            switch (value)
            {
                case null: return true;
                case string text: return string.IsNullOrWhiteSpace(text);
                case IEnumerable items: return !items.GetEnumerator().MoveNext();
                default: return false;
            }
        }
    }

    public class IsNotNullOrEmptyConverter : ValueConverterExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !IsNullOrEmptyConverter.IsEmpty(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

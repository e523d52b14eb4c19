/*
 * Formats and parses like the date-only converter, but falls back to Resource.DateTimeFormat, and
 * the same two methods satisfy both the Xamarin.Forms and the MvvmCross converter interfaces.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using MvvmCross.Converters;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Converter
{
    public class DateTimeConverter : IValueConverter, IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dt:
                    if (dt == DateTime.MinValue)
                        return "--";
                    parameter = parameter ?? Resource.DateTimeFormat;
                    return dt.ToString(parameter.ToString());
                // Null and any value that is not a DateTime both give an empty string.
                case null:
                    return string.Empty;
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // When parsing fails, DateTime.MinValue comes back, and Convert shows that as "--".
            DateTime.TryParseExact(value.ToString(), (parameter ?? Resource.DateTimeFormat).ToString(), culture, DateTimeStyles.None, out var result);
            return result;
        }
    }
}

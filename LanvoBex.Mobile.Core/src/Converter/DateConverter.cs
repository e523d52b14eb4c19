/*
 * Turns a DateTime into display text for Xamarin.Forms bindings and parses such text back. The
 * binding parameter is the format string, and the localized Resource.DateFormat is used when no
 * parameter is given.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Converter
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dt:
                    if (dt == DateTime.MinValue)
                        return "--";
                    parameter = parameter ?? Resource.DateFormat;
                    return dt.ToString(parameter.ToString());
                case null:
                    return string.Empty;
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A failed parse leaves result at default(DateTime), which is DateTime.MinValue, and
            // Convert renders that as "--".
            DateTime.TryParseExact(value.ToString(), (parameter ?? Resource.DateFormat).ToString(), culture, DateTimeStyles.None, out var result);
            return result;
        }
    }
}

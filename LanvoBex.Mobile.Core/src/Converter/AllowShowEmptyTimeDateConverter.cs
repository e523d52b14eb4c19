/*
 * Xamarin.Forms value converter that shows a DateTime as text, using the binding parameter as the
 * format or Resource.DateFormat when none is given. DateTime.MinValue and non-DateTime values show
 * as an empty string. ConvertBack parses text with the same format.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    public class AllowShowEmptyTimeDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
            {
                var datetime = dateTime;
                if (datetime != DateTime.MinValue)
                {
                    parameter = parameter ?? Resource.DateFormat;
                    return datetime.ToString(parameter.ToString());
                }

                return "";
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The TryParseExact result is ignored. On a failed parse the out value stays
            // DateTime.MinValue, which Convert then shows as empty.
            DateTime.TryParseExact(value.ToString(), (parameter ?? Resource.DateFormat).ToString(), culture, DateTimeStyles.None, out var dateTime);
            return dateTime;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Gives the grey detail line of a timeline entry: its title and its bill number, whichever
    /// are set. An entry with neither gives empty text, and the line is then hidden.
    /// </summary>
    public class TimelineDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeLineItemDto item))
            {
                return string.Empty;
            }

            var parts = new[] { item.ActionTitle, string.IsNullOrWhiteSpace(item.BillNumber) ? null : $"单号：{item.BillNumber}" };
            return string.Join("  ", parts.Where(part => !string.IsNullOrWhiteSpace(part)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

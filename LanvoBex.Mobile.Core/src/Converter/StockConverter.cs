using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// Shows a stock quantity cut to the quantity precision, without trailing zeros (e.g. 12.5000
    /// shows "12.5"); a missing stock shows empty.
    /// </summary>
    public class StockConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var stock = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture).StockTrim(false);
            return stock.ToString("0.####", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

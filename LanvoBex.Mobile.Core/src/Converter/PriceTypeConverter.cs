using System;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    /// <summary>
    /// The icon beside a unit's price, by where the price came from (PriceType): the picture
    /// ICON_PRICE_TYPE_ and the type's name, e.g. ICON_PRICE_TYPE_PRICESET; a plain price has none.
    /// </summary>
    public class PriceTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is PriceType type && type != PriceType.None
                ? ImageSource.FromFile("ICON_PRICE_TYPE_" + type.ToString().ToUpperInvariant())
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

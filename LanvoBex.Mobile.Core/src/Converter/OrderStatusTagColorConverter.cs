/*
 * Maps a BillStatusEnum value to the Color of an order's status tag and passes through anything
 * that is not a defined member of that enum. The conversion is one-way, because ConvertBack
 * returns its input unchanged.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    public class OrderStatusTagColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Enum.IsDefined(typeof(BillStatusEnum), value))
            {
                switch ((BillStatusEnum)value)
                {
                    case BillStatusEnum.WaitSend:
                        return Color.FromHex("#AAAAAA");
                    case BillStatusEnum.Sent:
                        return Color.FromHex("#F09500");
                    case BillStatusEnum.Accepted:
                        return Color.FromHex("#5AB200");
                    // Gotten and Handled share one color.
                    case BillStatusEnum.Gotten:
                        return Color.FromHex("#459BFF");
                    case BillStatusEnum.Handled:
                        return Color.FromHex("#459BFF");
                    // Defined statuses not listed above fall back to one shared default color.
                    default:
                        return Color.FromHex("#666666");
                }
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

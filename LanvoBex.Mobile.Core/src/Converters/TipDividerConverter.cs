/*
 * Returns the separator " | " only when the bound value is a customer whose contact name and
 * contact phone are both non-empty, so the two can sit side by side. Null, another type, or either
 * field missing gives an empty string. ConvertBack hands the value back unchanged.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converters
{
    /// <summary>
    /// 提示分割线
    /// </summary>
    public class TipDividerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = value as CustomerQueryRetDto;
            if (item != null)
            {
                if(!string.IsNullOrEmpty(item.CustContactor) && !string.IsNullOrEmpty(item.ContactTel))
                {
                    return " | ";
                }
                else
                {
                    return "";
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

/*
 * Returns " | " for a customer DTO only when both contact name and phone are non-empty. In every
 * other case, including non-DTO values, it returns an empty string, so the divider appears only
 * between two shown values.
 */
using System;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class TipDividerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is CustomerQueryRetDto data)
            {
                if (!string.IsNullOrEmpty(data.CustContactor) && !string.IsNullOrEmpty(data.ContactTel))
                {
                    return " | ";
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the input unchanged.
            return value;
        }
    }
}

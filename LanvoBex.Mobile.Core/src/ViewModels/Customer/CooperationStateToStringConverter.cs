/*
 * Turns a bool into one of two Chinese cooperation labels for Xamarin.Forms bindings: true gives
 * the cooperating label and false the not-cooperating one. ConvertBack returns its input
 * unchanged.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CooperationStateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                var state = (bool)value;
                if (state)
                {
                    return "合作";
                }
                else
                {
                    return "未合作";
                }

            }
            else
            {

                // Non-bool values pass through as their string form, and null stays null.
                return value?.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

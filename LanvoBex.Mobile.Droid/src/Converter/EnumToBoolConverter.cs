using MvvmCross.Converters;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// Whether an enum value is the one given as the parameter (the customer list hides the plan-visit badge
    /// when the visit type is None).
    /// </summary>
    public class EnumToBoolConverter : MvxValueConverter<Enum>
    {
        protected override object Convert(Enum value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.Equals(parameter);
        }
    }
}

/*
 * Formats a bound decimal as currency text through SystemParamHelper, passing it an enable flag
 * taken from the converter parameter and the bindable NeedSymbol setting; any other value passes
 * through unchanged.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Helpers;
using MvvmCross.Converters;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    public class ControlCurrencyConverter : BindableObject, IValueConverter,IMvxValueConverter
    {
        /// <summary>
        /// Bindable so each use in a view can set or bind it; it defaults to true.
        /// </summary>
        public static BindableProperty NeedSymbolProperty = BindableProperty.Create(nameof(NeedSymbol), typeof(bool), typeof(ControlCurrencyConverter), true);public bool NeedSymbol
        {
            get => (bool)GetValue(NeedSymbolProperty);
            set => SetValue(NeedSymbolProperty, value);
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A bool is used as is, and a string disables only when it parses to false. So "False"
            // disables, while "abc" or no parameter leaves it enabled.
            var isEnable = parameter switch
            {
                bool flag => flag,
                string s => !bool.TryParse(s, out var ret) || ret,
                _ => true
            };

            if (value is decimal decimalValue)
            {
                return SystemParamHelper.Instance.ConvertToString(decimalValue, isEnable, NeedSymbol);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}

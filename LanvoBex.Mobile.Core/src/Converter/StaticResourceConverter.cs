/*
 * Picks an application resource by building a key from the converter parameter and the bound
 * value. It searches the top-level resources and then each merged dictionary in order; the first
 * match wins, and null is returned when none is found.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Converter
{
    public class StaticResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, parameter "StatusColor" and value Pending give the key
            // "StatusColor_Pending"; a null value uses the suffix "Null".
            var key = value != null ? $"{parameter}_{value}" : $"{parameter}_Null";
            if (Application.Current.Resources.TryGetValue(key, out var outValue))
            {
                return outValue;
            }
            else
            {
                if (Application.Current.Resources.MergedDictionaries?.Count>0)
                {
                    foreach (var dic in Application.Current.Resources.MergedDictionaries)
                    {
                        if (dic.TryGetValue(key, out outValue))
                        {
                            return outValue;
                        }
                    }
                }
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

}

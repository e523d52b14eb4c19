/*
 * Inserts a bound string as the single format argument of the string resource whose id is given as
 * the binding parameter.
 */
using Android.App;
using MvvmCross.Converters;
using System;
using System.Globalization;
using LanvoBex.Mobile.Core.Resource;
using Java.Lang;
using Android.Widget;
using Android.Graphics.Drawables;

namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// 拼接字符串转换
    /// </summary>
    public class StringResFormatConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, a resource "Hi %1$s" with the value "Ann" yields "Hi Ann". A
            // non-integer parameter or a non-string value returns the value unchanged.
            if(parameter is int)
            {
                int resId = (int)parameter;
                if (value is string)
                    return Application.Context.GetString(resId, new Java.Lang.Object[] { value as string });
            }

            return value; 
        }

        /// <summary>
        /// Values pass back unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

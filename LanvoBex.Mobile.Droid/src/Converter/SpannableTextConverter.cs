/*
 * Generic converter that hands each bound value to a supplied function and returns the styled
 * spannable text it builds, so styled text needs no new converter class.
 */
using Android.Text;
using MvvmCross.Converters;
using System;
using System.Globalization;
namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// Android多文本转换器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SpannableTextConverter<T> : MvxValueConverter<T>
    {
        /// <summary>
        /// 自定义转换器
        /// </summary>
        Func<T, ISpannable> _converter;
        public SpannableTextConverter(Func<T,ISpannable> converter)
        {
            _converter = converter;
        }

        protected override object Convert(T value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a function, conversion falls back to the base converter's behaviour.
            if (_converter != null)
                return _converter(value);
            else return base.Convert(value, targetType, parameter, culture);
        }
    }
}

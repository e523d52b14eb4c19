/*
 * Maps a PriceType to an icon drawable resource id, with three named types and one fallback icon.
 */
using System;
using MvvmCross.Converters;
using LanvoBex.Mobile.Core.Resource;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Droid.Converter
{
    public class AndroidPriceTypeConverter : MvxValueConverter<PriceType>
    {
        /// <summary>
        /// Any price type not listed, including values added to the enum later, falls back to
        /// icon_velvirex.
        /// </summary>
        protected override object Convert(PriceType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case PriceType.Aidu:
                    return Resource.Drawable.icon_zenvorix;
                case PriceType.Selvilor:
                    return Resource.Drawable.icon_evvario;
                case PriceType.Zaldavan:
                    return Resource.Drawable.icon_pelvetor;
                default:
                    return Resource.Drawable.icon_velvirex;
            }
        }

        /// <summary>
        /// Converting back ignores the incoming value and always yields the enum's default
        /// PriceType.
        /// </summary>
        protected override PriceType TypedConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return default(PriceType);
        }
    }
}

/*
 * Maps a CpChannelType to the resource id of a bordered background drawable. BBJ, TBJ and XBJ each
 * get their own id, and every other value gets the shared fallback drawable.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace LanvoBex.Mobile.Droid.Converter
{
    public class CpChannelTypeConverter : MvxValueConverter<Data.Enums.CpChannelType>
    {
        protected override object Convert(Data.Enums.CpChannelType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case Data.Enums.CpChannelType.BBJ:
                    return Core.Resource.Resource.Drawable.bk_border_cpchannel_bbj_filling;
                case Data.Enums.CpChannelType.TBJ:
                    return Core.Resource.Resource.Drawable.bk_border_cpchannel_tbj_filling;
                case Data.Enums.CpChannelType.XBJ:
                    // XBJ maps to the drawable named cyj, not to one named after xbj.
                    return Core.Resource.Resource.Drawable.bk_border_cpchannel_cyj_filling;
                default:
                    return Core.Resource.Resource.Drawable.bk_border_cpchannel_qita_filling;
            }
        }
    }
}

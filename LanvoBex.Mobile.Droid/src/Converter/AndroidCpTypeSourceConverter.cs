/*
 * Maps a CpCustomerType to the resource id of a small icon drawable. It returns an int id rather
 * than a Drawable object, for bindings that take a resource id.
 */
using System;
using MvvmCross.Converters;
using System.Globalization;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Droid.Converter
{
    /// <summary>
    /// 业态转换器
    /// </summary>
    public class AndroidCpTypeSourceConverter : MvxValueConverter<CpCustomerType>
    {
        /// <summary>
        /// Each of the ten listed customer types returns its own drawable id.
        /// </summary>
        protected override object Convert(CpCustomerType type, Type targetType, object parameter, CultureInfo culture)
        {
            switch (type)
            {
                case CpCustomerType.A:
                    return Core.Resource.Resource.Drawable.icon_cpsource_tbj_small;
                case CpCustomerType.B:
                    return Core.Resource.Resource.Drawable.icon_cpsource_bbj_small;
                case CpCustomerType.BranchInnerSystem:
                    return Core.Resource.Resource.Drawable.icon_cpsource_fhnxt_small;
                case CpCustomerType.C:
                    return Core.Resource.Resource.Drawable.icon_cpsource_xbj_small;
                case CpCustomerType.FoodMarket:
                    return Core.Resource.Resource.Drawable.icon_cpsource_sscz_small;
                case CpCustomerType.KeyBranchInnerSystem:
                    return Core.Resource.Resource.Drawable.icon_cpsource_zdfhnxt_small;
                case CpCustomerType.L:
                    return Core.Resource.Resource.Drawable.icon_cpsource_l_small;
                case CpCustomerType.NationalKeySystem:
                    return Core.Resource.Resource.Drawable.icon_cpsource_qgzdnxt_small;
                case CpCustomerType.RegionalFocusSystem:
                    return Core.Resource.Resource.Drawable.icon_cpsource_dqzdnxt_small;
                case CpCustomerType.WholeSaleInner:
                    return Core.Resource.Resource.Drawable.icon_cpsource_pfcz_small;
            }
            // Any unlisted value returns 0, which Android never assigns as a valid resource id, so
            // no icon resource is named.
            return 0;
        }
    }
}

/*
 * Two value converters turn a CpCustomerType for binding: one into an icon resource key string,
 * the other into a boxed bool saying whether the value is one of ten listed types. The same ten
 * types appear in both, so the flag is true exactly when the icon converter returns a non-null
 * key. Neither converter reads its parameter or culture arguments, and both ConvertBack methods
 * return the incoming value unchanged.
 */
using LanvoBex.Mobile.Data.Enums;
using MvvmCross.Converters;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public class CustomerTypeSourceConverter : IValueConverter
    {
        /// <summary>
        /// The nested conditionals are tested in order and the first matching type gives its key;
        /// for example, FoodMarket yields "ICON_CP_CUSTOMER_FOOD". A null, a non-enum value or an
        /// enum value outside the ten yields null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is CpCustomerType customerType
                ? (customerType == CpCustomerType.A ? "ICON_CP_CUSTOMER_A"
                   : (customerType == CpCustomerType.B ? "ICON_CP_CUSTOMER_B"
                      : (customerType == CpCustomerType.C ? "ICON_CP_CUSTOMER_C"
                         : (customerType == CpCustomerType.L ? "ICON_CP_CUSTOMER_L"
                            : (customerType == CpCustomerType.BranchInnerSystem ? "ICON_CP_CUSTOMER_BRANCH"
                               : (customerType == CpCustomerType.FoodMarket ? "ICON_CP_CUSTOMER_FOOD"
                                  : (customerType == CpCustomerType.KeyBranchInnerSystem ? "ICON_CP_CUSTOMER_KEY"
                                     : (customerType == CpCustomerType.NationalKeySystem ? "ICON_CP_CUSTOMER_NATIONAL"
                                        : (customerType == CpCustomerType.RegionalFocusSystem ? "ICON_CP_CUSTOMER_REGION"
                                           : (customerType == CpCustomerType.WholeSaleInner ? "ICON_CP_CUSTOMER_WHOLESALE"
                                              : null))))))))))
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is passed back as is, so a key string coming back from the view
            // stays a string and does not become a CpCustomerType.
            return value;
        }
    }

    /// <summary>
    /// Implements both the Xamarin.Forms and MvvmCross converter interfaces, so either binding
    /// system can use it.
    /// </summary>
    public class CustomerTypeExistConverter : IValueConverter, IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any null or non-CpCustomerType input falls to the outer false.
            return value is CpCustomerType customerType
                ? (customerType == CpCustomerType.A ? true
                   : (customerType == CpCustomerType.B ? true
                      : (customerType == CpCustomerType.C ? true
                         : (customerType == CpCustomerType.L ? true
                            : (customerType == CpCustomerType.BranchInnerSystem ? true
                               : (customerType == CpCustomerType.FoodMarket ? true
                                  : (customerType == CpCustomerType.KeyBranchInnerSystem ? true
                                     : (customerType == CpCustomerType.NationalKeySystem ? true
                                        : (customerType == CpCustomerType.RegionalFocusSystem ? true
                                           : (customerType == CpCustomerType.WholeSaleInner ? true
                                              : false))))))))))
                : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No reverse mapping exists, so a bool from the view is returned unchanged.
            return value;
        }
    }
}

/*
 * Turns a home-page function code into the name of its icon for XAML bindings. It accepts a
 * FunctionalCodes value or a string, which is converted through FunctionalCodes' explicit string
 * conversion. Known quick-function codes map to fixed icon names. Any other code yields its own
 * string, and any other input yields null.
 */
using System;
using System.Globalization;
using LanvoBex.Mobile.Component.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Main
{
    public class CodeIConConverter:IValueConverter
    {
        public CodeIConConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts as null, so input that is neither a FunctionalCodes nor a string returns null
            // at the end. An int, for example, gives null.
            FunctionalCodes code = (FunctionalCodes) null;
            if (value is FunctionalCodes)
                code = (FunctionalCodes) value;
            
            if (value is string)
            {
                // A string is cast to FunctionalCodes so that it can be compared with the same
                // constants as a typed code.
                code = (FunctionalCodes) (string) value;
            }

            if (code !=null)
            {
                // The checks run in order and the first match wins. For example, a code equal to
                // HomPageCodes.QuickFunctions.AppCoupon returns "ICON_CUSTOMER_COUPON".
                if (code == HomPageCodes.QuickFunctions.AppVisitQuery)
                {
                    return "Function_VisitQuery";
                }else if (code == HomPageCodes.QuickFunctions.AppReceivableQuery)
                {
                    return "Function_ReceivableQuery";
                }else if (code == HomPageCodes.QuickFunctions.AppPerformanceBoard)
                {
                    return "Function_PerformanceBoard";
                }else if (code == HomPageCodes.QuickFunctions.AppFcMall)
                {
                    return "Function_FcMall";
                }else if (code == HomPageCodes.QuickFunctions.AppReceiveMoneyCode)
                {
                    return "Function_ReceiveMoneyCode";
                }else if (code == HomPageCodes.QuickFunctions.AppInfoGather)
                {
                    return "Function_infoGet";
                }else if (code == HomPageCodes.QuickFunctions.AppPromotion)
                {
                    return "Function_salesActivity";
                }else if (code == HomPageCodes.QuickFunctions.AppVansaleStockTransfer)
                {
                    return "ICON_STOCK_TRANSFER";
                }else if (code == HomPageCodes.QuickFunctions.AppBusinessAnalysis)
                {
                    return "ICON_BUSINESS_ANALYSIS";
                }else if (code == HomPageCodes.QuickFunctions.AppShopReview)
                {
                    return "ICON_SHOP_WAITING_REVIEW";
                }else if (code == HomPageCodes.QuickFunctions.AppCoupon)
                {
                    return "ICON_CUSTOMER_COUPON";
                }else if (code == HomPageCodes.QuickFunctions.AppManagementAnalysis)
                {
                    return "ICON_MANAGEMENT_ANALYSIS";
                }else if (code == HomPageCodes.QuickFunctions.AppCompass)
                {
                    return "ICON_DISTRIBUTION_MAP";
                }
                else
                {
                    // Unlisted codes use the code's own string as the icon name, so an icon named
                    // after the code must exist for it.
                    return (string)(FunctionalCodes) code;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the value unchanged, without mapping an icon name back to a code.
            return value;
            
        }
    }
}

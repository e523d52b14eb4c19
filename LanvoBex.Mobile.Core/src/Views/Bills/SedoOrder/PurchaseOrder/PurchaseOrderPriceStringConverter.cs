/*
 * Builds one display line for a Xamarin.Forms binding from a selected purchase order: the purchase
 * price (only if the permission lookup passes), then the remaining quantity and its unit.
 */
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder
{
    /// <summary>
    /// 采购单价格字符串拼接转换器
    /// </summary>
    public class PurchaseOrderPriceStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is SelectPurchaseOrderModel purchaseOrderModel)
            {
                var purchaseOrder = purchaseOrderModel.Order;

                var str = new StringBuilder();
                // If this lookup fails, the price and its two-space separator are left out, so the
                // text starts at the remainder label.
                if(FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.PurchaseOrderPrice))
                {
                    str.Append("采购价格：")
                        .Append(SystemParamHelper.Instance.ConvertToString(purchaseOrder.Price, false, true))
                        .Append("  ");
                }

                // Quantity and unit are joined with no space, e.g. RemainQty 5 and UnitName "pcs"
                // give "采购余量：5pcs".
                str.Append("采购余量：")
                    .Append(purchaseOrder.RemainQty)
                    .Append(purchaseOrder.UnitName);

                return str.ToString();
            }

            // Any other input, including null, is passed through unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The text is never parsed back; the value is returned as given.
            return value;
        }
    }
}

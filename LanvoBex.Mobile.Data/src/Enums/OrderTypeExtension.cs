/*
 * Tests order types against sets of values.
 */
using System.Linq;

namespace LanvoBex.Mobile.Data.Enums
{
    public static class OrderTypeExtension
    {
        /// <summary>
        /// True when any listed value equals the order type; with no values it is false.
        /// </summary>
        public static bool IsIncludeIn(this OrderTypeEnum orderTypeEnum, params OrderTypeEnum[] includes)
        {
            return includes.Any(inc => inc == orderTypeEnum);
        }

        /// <summary>
        /// Covers van orders, van transfers and van transfer returns; IsVanSaleOrder accepts only
        /// VanOrder.
        /// </summary>
        public static bool IsAnyVan(this OrderTypeEnum orderTypeEnum)
        {
            return orderTypeEnum.IsIncludeIn(OrderTypeEnum.VanOrder, OrderTypeEnum.VanTransfer, OrderTypeEnum.VanTransferReturn);
        }
        public static bool IsVanSaleOrder(this OrderTypeEnum orderTypeEnum)
        {
            return orderTypeEnum == OrderTypeEnum.VanOrder;
        }
    }

}

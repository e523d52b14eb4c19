using System;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 返利赠送类型
    /// </summary>
    [Flags]
    public enum SalesPromotionType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 购买赠送
        /// </summary>
        PurchaseGift = 1,

        /// <summary>
        /// 促销改价
        /// </summary>
        PromotionPrice = 2,
        // Names the sale and purchase screens use.
        SpecialPrice = PromotionPrice,
        // Name the product row uses.
        FullGift = PurchaseGift,
    }
}

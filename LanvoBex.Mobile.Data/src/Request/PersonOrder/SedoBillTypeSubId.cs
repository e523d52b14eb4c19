namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    /// <summary>
    /// Values run from 25 to 30 rather than from zero. Keep each number fixed, since the numbers,
    /// not the names, identify the bill sub-type.
    /// </summary>
    public enum SedoBillTypeSubId
    {
        /// <summary>
        /// 正常销售
        /// </summary>
        Normal = 25,
        /// <summary>
        /// 退货
        /// </summary>
        Return = 26,
        /// <summary>
        /// SEDO销售高价
        /// </summary>
        SedoPriceHigh = 27,
        /// <summary>
        /// SEDO销售低价
        /// </summary>
        SedoPriceLow = 28,
        /// <summary>
        /// 赠品
        /// </summary>
        SalesGift = 29,
        /// <summary>
        /// 赠品退货
        /// </summary>
        SalesGiftReturn = 30,
        // Names the bill screens use.
        销售发货单 = Normal,
        赠送发货单 = SalesGift,
        销售退货单 = Return,
        赠回发货单 = SalesGiftReturn,
        退货 = Return,
        补差价 = Normal,
        置换 = SalesGiftReturn,
        置入 = SalesGift,
        SubS = Normal,
        SubR = Return,
        // Names the sale and purchase screens use.
        SaleOrderForCustomerPickup = Normal,
        SaleOrderForCupboard = SalesGift,
    }
}

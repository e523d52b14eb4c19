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
        SalesGiftReturn = 30
    }
}

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 返利赠送类型
    /// </summary>
    public enum SedoPromotionType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 满赠
        /// </summary>
        FullGift = 1,

        /// <summary>
        /// 满减
        /// </summary>
        FullReduction = 2,
        // Names the Core code uses.
        StockOrder = 3,
    }
}

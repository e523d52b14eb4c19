namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no collect type.
    /// </summary>
    public enum SaleStandardCollectType
    {
        /// <summary>
        ///月达成
        /// </summary>
        Monthly = 1,

        /// <summary>
        /// 日达成
        /// </summary>
        Daily = 2,
        /// <summary>
        /// 产品陈列标准
        /// </summary>
        ProdShowStand = 3
    }
}

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 转储类型
    /// </summary>
    public enum StockTransferTypeEnum
    {
        /// <summary>
        /// Values start at 1, so a default of zero matches no transfer type.
        /// </summary>
        Normal = 1,
        Return = 2,
        // Names the stock-transfer filter uses.
        StockTransferForCarSales = Normal,
        CarSalesGoodsReturn = Return,
    }
}

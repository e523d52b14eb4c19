namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 销售类型
    /// </summary>
    public enum VirtualSaleType
    {
        /// <summary>
        /// 现渠
        /// </summary>
        Spot = 0,

        /// <summary>
        /// 赊销
        /// </summary>
        Credit = 1
    }
}

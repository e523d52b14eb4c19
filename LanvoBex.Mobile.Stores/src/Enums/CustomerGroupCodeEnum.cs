namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// Values start at 1, so 0, the default for this enum, matches no member.
    /// </summary>
    public enum CustomerGroupCodeEnum
    {
        /// <summary>
        /// 入驻客户
        /// </summary>
        DistributorTerminal = 1,

        /// <summary>
        /// 非入驻客户
        /// </summary>
        DistributorComp = 2,

        /// <summary>
        /// 直营客户
        /// </summary>
        DirectSaleCust = 3,

        /// <summary>
        /// 直营门店
        /// </summary>
        DirectSaleShop = 4
    }
}

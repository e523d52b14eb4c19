namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// 客户分组编码
    /// </summary>
    public enum CustomerGroupCodeEnum
    {
        /// <summary>
        /// 经销商终端
        /// </summary>
        DistributorTerminal=1,
        /// <summary>
        /// 经销商公司
        /// </summary>
        DistributorComp=2,
        /// <summary>
        /// 直营客户
        /// </summary>
        DirectSaleCust=3,
        /// <summary>
        /// 直营门店
        /// </summary>
        DirectSaleShop=4,
    }
}

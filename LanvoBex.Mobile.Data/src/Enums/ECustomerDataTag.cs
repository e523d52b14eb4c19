namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 电商客户标签
    /// </summary>
    public enum ECustomerDataTag
    {
        /// <summary>
        /// 虚拟直营客户
        /// </summary>
        VirtualCustomer = 1,

        /// <summary>
        /// 直营
        /// </summary>
        Other = 2
    }
}

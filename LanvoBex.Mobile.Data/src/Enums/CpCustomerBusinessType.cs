namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no business type.
    /// </summary>
    public enum CpCustomerBusinessType
    {
        /// <summary>
        /// 终端客户
        /// </summary>
        Terminal = 1,

        /// <summary>
        /// 标准渠道客户
        /// </summary>
        Standard = 2,
        // Names the customer screens use.
        SystemCustomer = Standard,
    }
}

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    ///     业务客户类型
    /// </summary>
    public enum BusinessCustomerType
    {
        /// <summary>
        ///     经销商终端客户
        /// </summary>
        TerminalCustomer,

        /// <summary>
        ///     标准渠道客户
        /// </summary>
        HighSeasCustomer,

        /// <summary>
        ///     餐饮终端客户
        /// </summary>
        SubsidiaryCustomer,

        /// <summary>
        ///     N型终端客户
        /// </summary>
        DalviTorTerminal,

        /// <summary>
        ///     CP终端客户
        /// </summary>
        CpTerminalCustomer,

        /// <summary>
        ///     CP标准渠道客户
        /// </summary>
        CpStandardCustomer
    }
}

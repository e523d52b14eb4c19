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
        CpStandardCustomer,
        // Names the Core code uses.
        Terminal = TerminalCustomer,
        Normal = TerminalCustomer,
        Subsidiary = SubsidiaryCustomer,
        SubCustomer = SubsidiaryCustomer,
        DalviTor = DalviTorTerminal,
        Unknown = -1,
        NONE = Unknown,
        Customer = 100,
        VipCustomer = 101,
        Restaurant = 102,
        ConsummerCustomer = 103,
        Business = 104,
        ServiceProvider = 105,
        CpHospital = 106,
        Pharmacy = 107,
        PharmacyChain = 108,
        Online = 109,
        MisGoods = 110,
    }
}

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is Terminal, so an unset major type reads as a terminal customer.
    /// </summary>
    public enum MajorCustomerType
    {
        /// <summary>
        /// 终端客户
        /// </summary>
        Terminal = 0,


        /// <summary>
        /// KA
        /// </summary>
        KA = 1,

        /// <summary>
        /// 公海
        /// </summary>
        HighSeas = 2,

        /// <summary>
        /// 分支机构
        /// </summary>
        Subsidiary = 3,

        /// <summary>
        /// 批发市场
        /// </summary>
        Market = 4,

        /// <summary>
        /// N型终端
        /// </summary>
        DalviTorTerminal = 5,
        // Names the visit activity suppliers use.
        KACustomer = KA,
        HighSeasCustomer = HighSeas,
        SubsidiaryCustomer = Subsidiary,
        // Names the key account screens use.
        KeyAccount = KA,
        KvChannel = KA,
        // Names the customer screens use.
        D = 6,
        Fb = Terminal,
        NKA = Terminal,
    }
}

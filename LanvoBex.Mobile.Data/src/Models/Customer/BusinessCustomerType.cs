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
        Customer = TerminalCustomer,
        VipCustomer = 101,
        Restaurant = 102,
        ConsummerCustomer = CpTerminalCustomer,
        Business = CpStandardCustomer,
        ServiceProvider = 105,
        CpHospital = 106,
        Pharmacy = 107,
        PharmacyChain = 108,
        Online = 109,
        MisGoods = 110,
        // Names the visit screens use (sign-in, sign-out, visit history).
        NormalStore = TerminalCustomer,
        RestaurantTerminal = SubsidiaryCustomer,
        BlmTerminal = DalviTorTerminal,
        TempCustomerVisit = DalviTorTerminal,
        HighSeasCustomerVisit = HighSeasCustomer,
        CpCustomer = CpTerminalCustomer,
        CPStandardStore = CpTerminalCustomer,
        CManStandardStore = CpStandardCustomer,
        CP_StandardVisit = CpStandardCustomer,
        None = Unknown,
        HighSeaDraftShopVisit = 111,
        TempStoreVisit = 112,
        RegularVisitCustomer = 113,
        // Names the customer screens use (details, visit activity lists, samples).
        Cp = CpTerminalCustomer,
        ClientOrNPSM = TerminalCustomer,
        DRINK = 114,
        变更受理 = 115,
        // Names the bill screens use.
        Fb = Customer,
        Nfb = DalviTorTerminal,
        N = DalviTorTerminal,
        Dining = Customer,
        RestaurantChain = Customer,
        Consume_Goods = CpTerminalCustomer,
        SingleVendingMachine = CpTerminalCustomer,
        VendingMachineChain = CpStandardCustomer,
        Factory_Subsidiary = SubsidiaryCustomer,
        Shop_Subsidiary = 116,
        // Names the sale and purchase screens use.
        CpTerminal = CpTerminalCustomer,
        IntermediaryCustomer = CpStandardCustomer,
        StoreCustomer = CpTerminalCustomer,
        C = CpStandardCustomer,
        FoodBeverage = CpTerminalCustomer,
        // Names the customer screens use.
        CPOrder = 116,
        CPPlan = 117,
        Club = CpStandardCustomer,
        DealerSupplier = 119,
        Distribution = 120,
        FbCustomer = 121,
        FengBang = 122,
        HighSeaCustomer = HighSeasCustomer,
        MisControlRelate = CpTerminalCustomer,
        OtherOrder = 124,
        Primary = 125,
        SpecialTerminal = CpTerminalCustomer,
        Standard = CpStandardCustomer,
        SubsidiaryRest = 127,
        SystemCustomer = CpStandardCustomer,
        // Names the customer screens use.
        CpBshopCustomer = CpStandardCustomer,
        High = HighSeasCustomer,
        NTerminal = DalviTorTerminal,
        Type = DalviTorTerminal,
        ORGANIZATION = DalviTorTerminal,
    }
}

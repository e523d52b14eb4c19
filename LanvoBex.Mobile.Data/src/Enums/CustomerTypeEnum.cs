namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public enum CustomerTypeEnum
    {
        /// <summary>
        /// A类客户
        /// </summary>
        A = 1025,

        /// <summary>
        /// B类客户
        /// </summary>
        B = 1026,

        /// <summary>
        /// C类客户
        /// </summary>
        C = 1027,

        /// <summary>
        /// L类客户
        /// </summary>
        L = 1028,

        /// <summary>
        /// 社区配套
        /// </summary>
        SQPT = 1082,

        /// <summary>
        /// 批发内购
        /// </summary>
        WholeSaleInner = 1045,

        /// <summary>
        /// 粮油专卖
        /// </summary>
        GrainOilShop = 1227,

        /// <summary>
        /// 生鲜专卖
        /// </summary>
        FreshShop = 1073,

        /// <summary>
        /// 便利店
        /// </summary>
        ConvenienceShop = 1226,

        /// <summary>
        ///农贸市场
        /// </summary>
        FarmersMarket= 1225,

        /// <summary>
        /// 批发市场
        /// </summary>
        WholesaleMarket = 1261,

        /// <summary>
        /// 经销商
        /// </summary>
        Distribute=1016,

        /// <summary>
        /// B2B = 1059 is the only member with no description; the values are codes with no order,
        /// so each must match the stored code.
        /// </summary>
        B2B=1059,
        // Short names used by the product market filter (ProductService): each one maps to the
        // market flag of the matching customer type above.
        CG = WholesaleMarket,
        GY = GrainOilShop,
        SXS = FreshShop,
        BLL = ConvenienceShop,
        NCS = FarmersMarket,
        Dealer = 1306,
        CustomerDefined = 1307,
    }
}

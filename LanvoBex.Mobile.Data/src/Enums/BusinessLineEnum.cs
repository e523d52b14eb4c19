using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The Description holds the external line code, not display text.
    /// </summary>
    public enum BusinessLineEnum
    {
        None = 0,
        /// <summary>
        /// CP业务线
        /// </summary>
        [Description("BL001")]
        Cp = 100000041,
        /// <summary>
        /// 福帮业务线
        /// </summary>
        [Description("BL002")]
        Fb = 100000042,

        /// <summary>
        /// 批发市场（具体验证的编码：BL030）
        /// </summary>
        [Description("BL030")]
        WholesaleMarket=185,
        CP = Cp,
        Terminal = Cp,
        FreshMilk = 100000043,
        FreeBeverage = 100000044,
        // Names the Core code uses.
        FB = Fb,
        Default = None,
        消费品 = Cp,
        餐饮 = Fb,
        FoodBusiness = Fb,
        Daliy = 100000045,
        Baking = 100000046,
        FinishedProduct = 100000047,
        KAcustomer = 100000048,
        MisControlCustomerMap = Cp,
        Pharmacy = 100000050,
        BUSINESS_DELIVERY_PARTNER = 100000051,
        // Business lines of a store sign-in (the visit screens).
        Retail = Fb,
        MallForms = Cp,
        HighSeaDraftShop = 100000053,
        GARTEDORTempShop = MallForms,
        // No business line given: the lists and pickers then query every line.
        Nothing = None,
        劲兴销售下单 = None,
        分销 = None,
        // Names the bill screens use.
        Dp = Fb,
        BlXXXX_CP = Cp,
        BlXXXX_FB = Fb,
        Restaurant = Fb,
        ConsumerGoods = Cp,
        LaundryPos = Cp,
        Generic = None,
        // Names the sale and purchase screens use.
        HotelTobC = Cp,
        Gift = Fb,
        FbBussLine = Fb,
        HF = Fb,
        OutdoorCosmetics = None,
        // Names the customer screens use: the customer page's two tabs, consumer-goods (Cp) and food (Fb) customers,
        // whose lists the tab template picks by these lines.
        CustomerBusiness = Cp,
        CustomerManager = Fb,
        GARTEDOR_BL_B2B_V = 100000057,
        SaleOperation = Fb,
        特殊终端 = Cp,
        自定义渠道商超 = 100000060,
    }
}

using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 价格类型
    /// 注意:基于0开始如果变更, 需要同步下OraProc.cs里的MeetingPriceData方法中priceType的值
    /// </summary>
    public enum PriceType
    {
        /// <summary>
        /// The comment above says a change to these zero-based values must also be made to
        /// priceType in MeetingPriceData in OraProc.cs.
        /// </summary>
        [Description("None")]
        None = 0, //常规价格

        [Description("Custom")]
        Custom = 1, //客户订货价

        [Description("History")]
        History = 2, //上次成交价

        [Description("PriceSet")]
        PriceSet = 3, //价格套

        [Description("Promotion")]
        Promotion = 4, //促销价格
        Standard = None,
        NationSale = 5,
        // Names the Core code uses.
        CustomerPrice = Custom,
        ItemSpecial = 6,
        Offline = 7,
        // Names the sale and purchase screens use.
        SalePromotionGift = 8,
        SaleInternalGift = 9,
        // Name the web product list uses.
        PricePolicy = 10,
    }
}

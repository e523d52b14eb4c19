using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// 行项目类型
    /// 这个值基于业务类型扣点值然后+6得来 WARNING!!
    /// </summary>
    public enum OrderItemType
    {
        /// <summary>
        /// All = 0 is a filter value; the rest are not in order, with negative values and FullGift
        /// at int.MaxValue.
        /// </summary>
        [Description("全部")]
        All = 0,

        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Bill = 12,

        /// <summary>
        /// 赠品
        /// </summary>
        [Description("赠品")]
        Gift = 13,

        /// <summary>
        /// 特价
        /// </summary>
        [Description("特价")]
        SpecialPrice = 14,

        /// <summary>
        /// 陈列
        /// </summary>
        [Description("陈列")]
        Display = 15,

        /// <summary>
        /// 补货
        /// </summary>
        [Description("补货")]
        Restocking = 16,

        /// <summary>
        /// 换货
        /// </summary>
        [Description("换货")]
        Exchange = 17,

        /// <summary>
        /// 只捡货
        /// </summary>
        [Description("--")]
        OnlyPick = -4,

        /// <summary>
        /// 移库
        /// </summary>
        [Description("移库")]
        MoveStock = -2,

        /// <summary>
        /// 满赠
        /// </summary>
        [Description("满赠")]
        FullGift = int.MaxValue,
        Normal = Bill,
        Give = Gift,
        // The normal line that the order screens set (Bill) is the one the order checks call ProductSku.
        ProductSku = Bill,
        Accessories = 19,
        KitchenContainerFee = 20,
        Seasoning = 21,
        BidProd = 22,
        SmallTool = 23,
        PurchaseBillProduct = 24,
        PurchaseBillSmallTool = 25,
        // Names the Core code uses.
        None = All,
        OnlyProduct = OnlyPick,
        Product = Bill,
        Products = Bill,
        BargainArrival = 26,
        Distribution = 27,
        NonSalableVehicleRestitution = 28,
        Obsolete = 29,
        ObsoleteRestitution = 30,
        SetMenu = 31,
        StockTransferProduct = 32,
        VanTransfer = 33,
        ProductSale = Bill,
        T_XSD = Bill,
        XC_XSD = Bill,
        // Names the bill screens use.
        礼品 = Gift,
        Accessory = Accessories,
        MatAccessory = SmallTool,
        // Names the sale and purchase screens use (normal lines, gift lines, full-gift lines).
        Sales = Bill,
        ProductSales = Bill,
        Purchase = Bill,
        Order = Bill,
        Main = Bill,
        UA = Bill,
        SedoBooking = Bill,
        FullGiftRule = Bill,
        PromotionRule = Bill,
        BillProduct = Bill,
        ASale = Bill,
        销售礼品 = Bill,
        商品 = Bill,
        ProductGift = Gift,
        GiftOut = Gift,
        MainGift = Gift,
        KA = Gift,
        Promotion = Gift,
        GiftProduct = Gift,
        Gifted = Gift,
        赠品 = Gift,
        FullGiftSysGive = FullGift,
        FullGiftEntry = FullGift,
        Present = FullGift,
        PointExchangeWithMoney = 34,
        PointExchange = 35,
        临期QRCode = 36,
        JobPromotionProduct = 37,
        ReplenishmentJob = 38,
        // Names the customer screens use.
        Sedo = 39,
    }
}

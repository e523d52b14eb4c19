namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 价格类型
    /// </summary>
    internal class PriceTypeConst
    {
        /// <summary>
        /// 历史价格
        /// </summary>
        public const string History = "History";
        /// <summary>
        /// 价格表
        /// </summary>
        public const string PriceSet = "PriceSet";
        /// <summary>
        /// 订单价格
        /// </summary>
        public const string Order = "Order";
    }
}

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户端限定的一些客户类型
    /// </summary>
    public class CustomerClientTypes
    {
        /// <summary>
        /// CKA类型客户、连锁卖场类型
        /// </summary>
        public const string CKACustomerCode = "236669";
        /// <summary>
        /// 团餐类型客户
        /// </summary>
        public const string GroupMealCustomerCode = "103187";
        /// <summary>
        /// 批发类型客户
        /// </summary>
        public const string WholesaleCustomerCode = "30213";
        /// <summary>
        /// 小店类型客户
        /// </summary>
        public const string WholesaleSecondaryCustomerCode = "237292";
        /// <summary>
        /// 酒店类型客户
        /// </summary>
        public const string HotelCustomerCode = "236673";
        /// <summary>
        /// 批发市场
        /// </summary>
        public const string WholesaleMarketCode = "102509";

        /// <summary>
        /// 批发市场小类型名称 重复时 通过编码变更
        /// </summary>
        public const string WholesaleCustomerSmallTypeName = "批发市场";

        /// <summary>
        /// 农贸市场
        /// </summary>
        public const string FarmProductCustomerSmallTypeName = "农贸市场";

        /// <summary>
        /// CKA 访问活动筛选
        /// </summary>
        public enum CKACustomerVAType
        {
            //  全部
            All,
            //  访问
            Visit,
            //  活动
            Active
        }
    }
}

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 离线模块
    /// </summary>
    public enum OfflineModule
    {
        /// <summary>
        /// 客户
        /// </summary>
        Customer = 0,
        /// <summary>
        /// 订单
        /// </summary>
        Order = 1,
        /// <summary>
        /// 活动
        /// </summary>
        Sedo = 2,
        /// <summary>
        /// 积分
        /// </summary>
        Activity = 3,
        /// <summary>
        /// 拜访
        /// </summary>
        Visit =4,
        SaleOrder = Order,
        SedoOrder = Sedo,
        ActivityCheck = Activity,
        // Names the Core code uses.
        CustomerFamily = 5,
        // Names the bill screens use.
        Location = Order,
        // Names the customer screens use.
        FieldBusiness = 6,
    }
}

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 电商客户数据源字段
    /// </summary>
    public enum ECustomerDataSourceType
    {
        /// <summary>
        /// 直营
        /// </summary>
        DirectSales = 3,

        /// <summary>
        /// 高德
        /// </summary>
        Amap = 2,

        /// <summary>
        /// 其他
        /// </summary>
        Other = 0
    }
}

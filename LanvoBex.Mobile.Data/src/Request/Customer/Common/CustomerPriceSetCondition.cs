namespace LanvoBex.Mobile.Data.Request.Customer.Common
{
    /// <summary>
    /// 客户价格设置查询条件
    /// </summary>
    public class CustomerPriceSetCondition
    {
        /// <summary>
        /// Ids are plain longs, so an unset one goes out as zero.
        /// </summary>
        public long CustomerId { get; set; }

        public long DistributorId { get; set; }
        /// <summary>
        /// 客户类型：387经销 388中外资 205门店
        /// </summary>
        public long CustomerType { get; set; }
    }
}

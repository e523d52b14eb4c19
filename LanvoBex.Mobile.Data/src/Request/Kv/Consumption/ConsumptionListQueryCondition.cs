namespace LanvoBex.Mobile.Data.Request.Kv.Consumption
{
    /// <summary>
    /// 消耗品列表请求对象
    /// </summary>
    public class ConsumptionListQueryCondition
    {
        /// <summary>
        /// 客户 ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 消耗品类目Id
        /// </summary>
        public long? CategoryId { get; set; }

        /// <summary>
        /// 消耗品名称
        /// </summary>
        public string Name { get; set; }
    }
}

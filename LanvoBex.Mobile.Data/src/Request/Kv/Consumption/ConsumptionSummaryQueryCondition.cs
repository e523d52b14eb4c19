namespace LanvoBex.Mobile.Data.Request.Kv.Consumption
{
    /// <summary>
    /// (客户) 消耗品汇总数据请求对象
    /// </summary>
    public class ConsumptionSummaryQueryCondition
    {
        /// <summary>
        /// 客户 ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 消耗品名称
        /// </summary>
        public string Name { get; set; }
    }
}

namespace LanvoBex.Mobile.Data.Request.Kv.Consumption
{
    /// <summary>
    /// 消耗品查询项传入参数对象
    /// </summary>
    public class ConsumptionSelectItemParam
    {
        /// <summary>
        /// 消耗品类目 ID
        /// </summary>
        public long? CategoryId { get; set; }

        /// <summary>
        /// 是否竞品
        /// </summary>
        public bool? IsCompetitive { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}

namespace LanvoBex.Mobile.Data.Request.Kv.Consumption
{
    /// <summary>
    /// 消耗品类目请求对象
    /// </summary>
    public class ConsumptionCategoryQueryCondition
    {
        /// <summary>
        /// 消耗品类目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 判断是否为其他
        /// </summary>
        public bool? IsOther { get; set; }

        /// <summary>
        /// 是否可用 与数据库表中的 Valid 列对应, 传 false 表明
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}

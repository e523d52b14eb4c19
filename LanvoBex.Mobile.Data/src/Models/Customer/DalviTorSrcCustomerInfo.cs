namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 渠道商关系的来源客户信息
    /// </summary>
    public class DalviTorSrcCustomerInfo
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public long TypeId { get; set; }

        /// <summary>
        /// 行政区域全称
        /// </summary>
        public string ChinaAreaId { get; set; }

        /// <summary>
        /// 行政区域路径
        /// </summary>
        public string ChinaArea { get; set; }
    }
}

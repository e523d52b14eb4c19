namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Request for orders that match one product for one client. TotaMinlQty is the total tier
    /// quantity, keyed by MinUnitId.
    /// </summary>
    public class PurchaseOrderReqDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 档订货数量
        /// </summary>
        public decimal TotaMinlQty { get; set; }

        /// <summary>
        /// Client code that the orders are matched against.
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// 绑定组
        /// </summary>
        public string BindRuleCode { get; set; }

        /// <summary>
        /// 选中的智能档单位
        /// </summary>
        public long? SmartUnitId { get; set; }

        /// <summary>
        /// 选中的智能档单位数量
        /// </summary>
        public decimal? SmartUnitQty { get; set; }

        /// <summary>
        /// 附属码Id
        /// </summary>
        public long? AdditionalId { get; set; }
    }
}

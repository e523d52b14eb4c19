namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Selects a purchase order. BillId and ProductId may be null, and AutoMatchBillId carries the
    /// earlier automatic pick so the server can compare the two. TotalMinQty is spelled differently
    /// from the other requests.
    /// </summary>
    public class SelectPurchaseOrderReqDto
    {
        /// <summary>
        /// 采购销售订单Id
        /// </summary>
        public long? BillId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long? ProductId { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 绑定规则编码
        /// </summary>
        public string BindRuleCode { get; set; }

        /// <summary>
        /// 档订货数量
        /// </summary>
        public decimal TotalMinQty { get; set; }

        /// <summary>
        /// 自动匹配选择采购订单Id
        /// </summary>
        public long? AutoMatchBillId { get; set; }

        /// <summary>
        /// 选中的智能档单位
        /// </summary>
        public long? SmartUnitId { get; set; }

        /// <summary>
        /// 选中的智能档单位数量
        /// </summary>
        public decimal? SmartUnitQty { get; set; }
    }
}

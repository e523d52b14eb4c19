namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// One purchase-order line. BillId names the order, and DetailId names the line within it that
    /// the price came from.
    /// </summary>
    public class PurchaseOrderDto
    {
        /// <summary>
        /// 采购销售订单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 采购销售订单子项Id
        /// </summary>
        public long DetailId { get; set; }

        /// <summary>
        /// 配采购价
        /// </summary>
        public decimal PurchasePrice { get; set; }
    }
}

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// One choice in a purchase-order picker. IsNoneSelection marks the explicit "no order" entry,
    /// so PurchaseOrder may be empty on that entry.
    /// </summary>
    public class SelectPurchaseOrderDto
    {
        /// <summary>
        /// 采购订单
        /// </summary>
        public PurchaseOrderDto PurchaseOrder { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 是否无选择
        /// </summary>
        public bool IsNoneSelection { get; set; }
    }
}

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// Purchase-order match for one client. AutoMatch holds the order picked automatically and may
    /// be null when nothing was matched.
    /// </summary>
    public class PurchaseOrderClientDto
    {
        /// <summary>
        /// 终端编码
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// 配采购价
        /// </summary>
        public decimal PurchasePrice { get; set; }

        /// <summary>
        /// 自动匹配采购订单
        /// </summary>
        public PurchaseOrderDto AutoMatch { get; set; }
    }
}

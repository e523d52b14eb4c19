namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    /// <summary>
    /// 销售订单 取消审核
    /// </summary>
    public class SedoCancelAuditRequest
    {
        /// <summary>
        /// sedo id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 单据类型子类型
        /// </summary>
        public long BillTypeSubId { get; set; }
    }
}

namespace LanvoBex.Mobile.Data.Request.PriceAudit
{
    public class SubmitPriceApprovalDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 原因/备注
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 0:订单编辑 1:授权
        /// </summary>
        public int ActionType { get; set; }

        /// <summary>
        /// 当编辑订单时，不传
        /// 授权通过1,不通过2
        /// </summary>
        public int ActionResult { get; set; }
         
    }
}

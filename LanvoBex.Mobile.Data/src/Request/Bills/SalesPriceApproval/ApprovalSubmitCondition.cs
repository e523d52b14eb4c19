/*
 * Submits an approval for one SedoId with a text Content and an ActionResult id.
 */
namespace LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval
{
    public class ApprovalSubmitCondition
    {
        public long SedoId { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// 审批结果 Id
        /// </summary>
        public long ActionResult { get; set; }
    }
}

/*
 * Looks up approval records for one order. HasResult starts as true, so a new instance asks only
 * for records that have a result.
 */
namespace LanvoBex.Mobile.Data.Request.PriceAudit
{
    public class OrderApprovalRecordQueryCondition
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 授权结果不为空
        /// </summary>
        public bool HasResult { get; set; } = true;
    }
}

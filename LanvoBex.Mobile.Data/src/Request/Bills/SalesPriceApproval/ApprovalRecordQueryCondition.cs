/*
 * Requests the approval records for one SedoId; HasResult starts as true.
 */
namespace LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval
{
    public class ApprovalRecordQueryCondition
    {
        public long SedoId { get; set; }

        public bool HasResult { get; set; } = true;
    }
}

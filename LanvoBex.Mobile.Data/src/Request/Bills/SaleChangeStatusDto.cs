/*
 * Identifies one bill for a status change by id, bill number, distributor, customer and bill
 * subtype.
 */
namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class SaleChangeStatusDto
    {
        public long Id { get; set; }

        public long DistributorId { get; set; }

        public long CustId { get; set; }

        public string BillNo { get; set; }

        public long BillTypeSubId { get; set; }
    }
}

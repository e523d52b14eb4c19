/*
 * Holds the number of customers and their total receivable amount.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Receivable
{
    public class ReceivableSummaryDto
    {
        public long Customers { get; set; }
        public decimal ReceviableAmount { get; set; }
    }
}

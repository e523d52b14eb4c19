/*
 * Extra customer fields: brand, main business, purchase type, and an optional sale line id and
 * name.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    public class CustomerFbExtDto
    {
        public long? CustBrandId { get; set; }

        public string MainBusiness { get; set; }

        public string PurchaseType { get; set; }

        public long? SaleLineId { get; set; }
        public string SaleLineName { get; set; }
    }
}

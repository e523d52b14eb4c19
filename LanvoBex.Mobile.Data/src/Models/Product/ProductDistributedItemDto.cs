/*
 * Pairs one customer id with one product id and adds a sale flag, an order count, and SaleCount
 * and LastPrice held as double rather than decimal.
 */
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductDistributedItemDto
    {
        public long CustomerId { get; set; }

        public long ProdId { get; set; }

        public bool IsSale { get; set; }

        public long OrderCount { get; set; }

        public double SaleCount { get; set; }

        public double LastPrice { get; set; }
       
    }
}

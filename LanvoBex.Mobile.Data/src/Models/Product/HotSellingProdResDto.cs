/*
 * Pairs a product id with a flag that marks it as a hot-selling product.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class HotSellingProdResDto
    {
        public long ProductId { get; set; }

        public bool IsHotProduct { get; set; }
    }
}

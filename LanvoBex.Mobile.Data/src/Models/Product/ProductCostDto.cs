/*
 * Holds a product's cost alongside a unit id.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductCostDto
    {
        public long ProdId { get; set; }
        public decimal ProdCost { get; set; }
        public long UnitId { get; set; }
    }
}

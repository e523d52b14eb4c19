/*
 * Pairs a product brand's id with its display name.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductBrandRetDto
    {
        public long ProdBrandId { get; set; }

        public string ProdBrandName { get; set; }
    }
}

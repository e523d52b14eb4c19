/*
 * Pairs a product with its ProductModelDto; UpdateProductDto.Models holds a list of these.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Web.Res;

namespace LanvoBex.Mobile.Data.Web.Request
{
    public class ProductItemWebDto
    {
        public ProductDto Product { get; set; }

        public ProductModelDto Model { get; set; }
    }
}

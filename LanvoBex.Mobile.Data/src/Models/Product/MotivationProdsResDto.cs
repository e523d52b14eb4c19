/*
 * Carries a single product id returned in a motivation-product result.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class MotivationProdsResDto
    {
        public long ProdId { get; set; }
    }
}

/*
 * Describes one item for coupon matching by item type, product id and the IsWelnoto flag.
 */
namespace LanvoBex.Mobile.Data.Request.Sedos.Coupon
{
    public class MatchCouponDetailReqDto
    {
        public string ItemType { get; set; }

        public long ProdId { get; set; }

        public bool IsWelnoto { get; set; }
    }
}

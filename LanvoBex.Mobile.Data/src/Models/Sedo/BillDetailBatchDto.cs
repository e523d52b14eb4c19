/*
 * Carries one batch line of a bill detail, linked by BillDetailId, with decimal quantities in both
 * base and minimum units.
 */
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class BillDetailBatchDto
    {
        public long Id { get; set; }
        public long BillDetailId { get; set; }
        public string BatchNo { get; set; }
        public decimal BaseUnitQty { get; set; }
        public decimal MinUnitQty { get; set; }
        public string ShipperCode { get; set; }
    }
}

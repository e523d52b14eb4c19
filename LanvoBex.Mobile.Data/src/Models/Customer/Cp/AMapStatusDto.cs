/*
 * Carries a customer's id, map identifier and a nullable point-of-interest status together.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public   class AMapStatusDto
    {
        public long CustId { get; set; }

        public string AmapId { get; set; }

        public int? PoiStatus { get; set; }
    }
}

/*
 * Carries the id, name, address and type of a map point of interest.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    public class FbAMapRelateDto
    {
        public string AMapPoiId { get; set; }

        public string AMapPoiName { get; set; }

        public string AMapPoiAddress { get; set; }

        public string AMapPoiType { get; set; }
    }
}

/*
 * Adds customer and standard-customer ids and the map point to AmapBranchRelDto.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    public class FbAmapBranchRelDto : AmapBranchRelDto
    {
        public long CustId { get; set; }

        public long StdCustId { get; set; }
        public AMapPoiDto AMapPoi { get; set; }
        
    }
}

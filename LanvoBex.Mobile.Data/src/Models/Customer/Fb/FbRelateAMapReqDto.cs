/*
 * Request linking a customer or standard customer, both optional, to a map point id.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    public class FbRelateAMapReqDto
    {
        public long? CustId { get; set; }

        public long? StdCustId { get; set; }

        public string AmapPoiId { get; set; }
    }
}

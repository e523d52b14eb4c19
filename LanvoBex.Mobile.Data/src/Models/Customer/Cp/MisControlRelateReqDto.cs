/*
 * Request body linking a map customer to a standard or terminal customer. It also carries the
 * location, the reasons for not associating, the map point details and the operation kind.
 */
using LanvoBex.Mobile.Data.Shared;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlRelateReqDto
    {
        public long AmapCustomerId { get; set; }

        public string OriginAmapId { get; set; }

        public long StdCustomerId { get; set; }

        /// <summary>
        /// Sent and read as CustomerId in JSON, not as TerminalCustomerId.
        /// </summary>
        [JsonProperty("CustomerId")]
        public long TerminalCustomerId { get; set; }

        public string Address { get; set; }

        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        public string UnAssReason { get; set; }
        public string UnAssRemark { get; set; }
        
        public AmapPoiCustomerDto AmapPoiCustomer { get; set; }

        public int AmapOperateType { get; set; }
        
        public long OperateCustomerId { get; set; }
    }
}

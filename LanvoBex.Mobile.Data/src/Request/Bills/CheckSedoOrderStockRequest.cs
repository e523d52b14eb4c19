/*
 * Asks for a stock check on a Sedo order's product lines; IsMobile starts true, and Details is
 * serialized under the JSON name Prods.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class CheckSedoOrderStockRequest
    {
        public int BillTypeSubId { get; set; }

        public bool IsMobile { get; set; } = true;

        public long DistributorId { get; set; }

        [JsonProperty("Prods")]
        public List<CheckSedoOrderStockRequestDetail> Details { get; set; }
    }
}

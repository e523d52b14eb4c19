/*
 * Carries a customer id list, serialized under the lower-case JSON name customerids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.Customer.Common
{
    public class CustomerByIdCondition
    {
        [JsonProperty("customerids")]
        public List<long> CustomerIds { get; set; }
    }
}

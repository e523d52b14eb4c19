/*
 * Holds the answers recorded when a map-sourced customer is checked: whether it exists, its type,
 * the products sold, the purchase channel, competitors, monthly oil figures, the reason and its
 * location. Every value field is nullable, so unanswered items can be left out.
 */
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlCheckDto
    {
        public long? AmapCustId { get; set; }

        public bool? IsExist { get; set; }

        public string CustTypeId { get; set; }

        public string CustTypeName { get; set; }

        public bool? IsSeleGrainAndOil { get; set; }

        public bool? IsSaleWelnotoProd { get; set; }

        public int? WelnotoSkuCount { get; set; }

        public string PurchaseChannel { get; set; }

        public string PurchaseChannelName { get; set; }

        public string Competitors { get; set; }

        public int? OilMonthlyPurchase { get; set; }

        public int? OilMonthlySale { get; set; }

        public string UnctrlReason { get; set; }

        public bool? IsNew { get; set; }
        
        public string Address { get; set; }

        public double? Longitude { get; set; }

        public double? Latitude { get; set; }


        /// <summary>
        /// Serialized under the JSON name NoServiceType, so renaming this property does not change
        /// the wire format.
        /// </summary>
        [JsonProperty("NoServiceType")]
        public NotServingType? NotServingType { get; set; }

        /// <summary>
        /// Read and written as IsServed in JSON rather than under the property name.
        /// </summary>
        [JsonProperty("IsServed")]
        public bool? IsServing { get; set; }
    }
}

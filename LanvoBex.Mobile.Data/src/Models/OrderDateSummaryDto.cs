/*
 * Per-date order total, with Date read from the JSON field "DoBillDate" and TotalAmount held as a
 * decimal.
 */
using Newtonsoft.Json;
using System;

namespace LanvoBex.Mobile.Data.Models
{
    public class OrderDateSummaryDto
    {
        [JsonProperty(PropertyName = "DoBillDate")]
        public DateTime Date { get; set; }

        [JsonProperty("TotalAmount")]
        public Decimal TotalAmount { get; set; }
    }
}

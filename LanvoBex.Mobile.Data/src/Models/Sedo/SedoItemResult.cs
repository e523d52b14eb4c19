/*
 * Holds one dated group of orders plus a total amount, filled from JSON by Newtonsoft.Json using
 * the key names given in its attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class SedoItemResult
    {
        /// <summary>
        /// The JSON key stays DoBillDate, so renaming this property does not change what it reads.
        /// </summary>
        [JsonProperty(PropertyName = "DoBillDate")]
        public DateTime Date { get; set; }

        public decimal TotalAmount { get;set; }

        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty(PropertyName = "seDoMobileHeaderRetDtos")]
        public List<SedoOrderItemDto> Orders { get; set; }
    }
}

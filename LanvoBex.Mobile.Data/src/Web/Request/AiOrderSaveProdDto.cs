/*
 * Product entry for AiOrderSaveBillReqDto.Details, with unit options, warehouse, additional Id and
 * inventory.
 */
using LanvoBex.Mobile.Data.Models.Product;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    public class AiOrderSaveProdDto
    {
        /// <summary>
        /// Json.NET reads and writes this under the key ProductDto, not Product.
        /// </summary>
        [JsonProperty("ProductDto")]
        public ProductDto Product { get; set; }

        public List<AiOrderSaveProdUnitOption> Options { get; set; }

        public long? WarehouseId { get; set; }

        public string WarehouseName { get; set; }

        public long? AdditionalId { get; set; }

        public decimal Inventory { get; set; }
    }
}

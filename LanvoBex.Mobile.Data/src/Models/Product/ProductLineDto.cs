/*
 * Pairs a product line id and name with a SedoCount and its categories. With no JsonProperty here,
 * the list uses the key ProductCategories.
 */
namespace LanvoBex.Mobile.Data.Models.Product
{
    using LanvoBex.Mobile.Data.Enums;
    using Newtonsoft.Json;
    using global::System.Collections.Generic;

    public class ProductLineDto
    {
        public long ProdLineId { get; set; }
        public string ProdLineName { get; set; }
        public int SedoCount { get; set; }

        public List<ProductCategoryDto> ProductCategories { get; set; }
    }
}

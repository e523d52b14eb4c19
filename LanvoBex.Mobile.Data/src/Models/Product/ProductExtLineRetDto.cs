/*
 * Groups an ExtProdLine entry, by id, code and name, with its brand and category lists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductExtLineRetDto
    {
        public Int64 ExtProdLineId { get; set; }
        public string ExtProdLineCode { get; set; }
        public string ExtProdLineName { get; set; }

        public List<ProductBrandRetDto> ProdBrandRetDtos { get; set; }

        /// <summary>
        /// Json.NET reads and writes this list under the key ProdCategoryRetDtos, not
        /// ProductCategories.
        /// </summary>
        [JsonProperty("ProdCategoryRetDtos")]
        public List<ProductCategoryDto> ProductCategories { get; set; }
    }


}

/*
 * Describes a product with names, codes, catalogue names and ids, tax, bar codes, unit names, ids
 * and factors, stock and volume figures, flags and a unit list, and it implements IProduct. Two
 * members carry Json.NET attributes. ShowProductName is computed and left out of JSON, and
 * AuxFactor has an explicit default-value rule. Everything else is stored as supplied.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductDto : IProduct
    {
        public Int64 Id { get; set; }    
        public String Code { get; set; }        
        public String Name { get; set; }
        /// <summary>
        /// Excluded from JSON and recomputed on each read. SimpleName wins unless it is null or
        /// empty, so an empty SimpleName with Name "A" gives "A", and a null Name with an empty
        /// SimpleName gives null.
        /// </summary>
        [JsonIgnore]
        public string ShowProductName
        {
            get
            {
                return !string.IsNullOrEmpty(SimpleName) ? SimpleName : Name;
            }
        }

        public String SimpleName { get; set; }

        public String ComSimpleName { get; set; }

        public String SapCode { get; set; }
        public Int64 BusinessLineId { get; set; }     
        public String BusinessLine { get; set; }

        public String ProdLine { get; set; }     
        
        public String ProdBrand { get; set; }     

        public String ProdBreed { get; set; }     

        public String ProdCategory { get; set; }
    
        public String ProdSpec { get; set; }
 
        public String BaseSpec { get; set; }

        public String TaxRateName { get; set; }
        public decimal TaxRate { get; set; }
        public String BarCode { get; set; }
        public String AuxBarCode { get; set; }
        public String MinBarCode { get; set; }        
        public String PackageName { get; set; }
        public Decimal? QualityGuarantePeriod { get; set; }
        public Boolean IsCompetion { get; set; }
        public bool IsWelnoto { get; set; }
        public bool IsFavorite { get; set; }
        public Int64 ExtProdLineId { get; set; }
        public Int64? ProdLineId { get; set; }
        public string ExtProdLineName { get; set; }
        public Boolean IsValid { get; set; }
        public String BaseUnit { get; set; }

        /// <summary>
        /// With DefaultValueHandling.Populate, Json.NET assigns the member's default when the JSON
        /// lacks the property. With no DefaultValue attribute that default is 0, and a value
        /// present in the JSON is read as usual.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public decimal AuxFactor { get; set; }

        public string AuxUnitName { get; set; }

        public decimal MinFactor { get; set; }

        public string MinUnitName { get; set; }
        public decimal WgtFactor { get; set; }

        public string WgtUnitName { get; set; }

        public String PriceUnit { get; set; }        
        public Decimal? GrossWeight { get; set; }
        public Int64 ModifyUserId { get; set; }        
        public String ModifyUserName { get; set; }        
        public DateTime ModifyTime { get; set; }
     
        /// <summary>
        /// Unit ids are non-nullable and read as 0 when the JSON omits them.
        /// </summary>
        public Int64 MinUnitId { get; set; }
       
        public Int64 BaseUnitId { get; set; }

        public Int64 AuxUnitId { get; set; }
       
        public Int64 TaxRateId { get; set; }     
        public String Remark { get; set; }     
        public String PhotoPath { get; set; }
        public String PhotoPathUrl { get; set; }
        public Decimal? BaseVolume { get; set; }
        public Decimal? MinVolume { get; set; }
        public Decimal? LogisticsFactor { get; set; }
        /// <summary>
        /// The stock thresholds and BaseUsableQty are nullable, so null means no value rather than
        /// zero.
        /// </summary>
        public decimal? SafetyStock { get; set; }
        public decimal? MinStock { get; set; }
        public Int64 ProdBrandId { get; set; }
        public Int64 ProdCategoryId { get; set; }
        public bool IsWeight { get; set; }
        public Decimal? BaseUsableQty { get; set; }

        /// <summary>
        /// Unit options as ProductUnitItemDto entries, independent of the factor fields above and
        /// null until assigned.
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        public int Count { get; set; }
        public long? CustChannelTypeId { get; set; }
        public bool IsMall { get; set; }

    }
}

/*
 * Holds the full description of one product: catalogue and spec ids, bar codes, package name,
 * QualityGuarantePeriod, unit names and factors, and lists of photos and units. It is a plain
 * container, and nothing here checks that the factor fields agree with the Units list.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Product
{
    //-------------------- 商品详细信息 ----------------------
    public class ProductDetailDto
    {
        public Int64 Id { get; set; }
        public String Code { get; set; }
        public String Name { get; set; }
        public String SimpleName { get; set; }
        /// <summary>
        /// Most catalogue ids are nullable here, while ProductDto declares BusinessLineId,
        /// ProdBrandId and ProdCategoryId as non-nullable Int64.
        /// </summary>
        public Int64? BusinessLineId { get; set; }
        public Int64? ProdLineId { get; set; }
        public Int64? ProdBrandId { get; set; }
        public Int64? ProdBreedId { get; set; }
        public Int64? ProdCategoryId { get; set; }
        public Int64? ProdSpecId { get; set; }
        public Int64? BaseSpecId { get; set; }
        public Int64 TaxRateId { get; set; }
        public String BarCode { get; set; }
        public String AuxBarCode { get; set; }
        public String MinBarCode { get; set; }
        public String PackageName { get; set; }
        public decimal? QualityGuarantePeriod { get; set; }
        public bool IsCompetion { get; set; }
        public bool IsWelnoto { get; set; }
        public bool IsValid { get; set; }
        public String BaseUnit { get; set; }

        /// <summary>
        /// AuxFactor may be null, whereas MinFactor and WgtFactor are non-nullable and read as 0
        /// when unset.
        /// </summary>
        public decimal? AuxFactor { get; set; }

        public string AuxUnitName { get; set; }

        public decimal MinFactor { get; set; }

        public string MinUnitName { get; set; }
        public decimal WgtFactor { get; set; }

        public string WgtUnitName { get; set; }

        public String PriceUnit { get; set; }



        public decimal? GrossWeight { get; set; }


        public String Remark { get; set; }

        public List<ProductPhotoDto> Photos { get; set; }

        public List<ProductUnitItemDto> Units { get; set; }
    }
}

/*
 * Maps one product row to the "product" table through sqlite-net attributes and exposes it through
 * IProduct. Most members are plain columns, and many carry named indexes for lookups. Properties
 * marked [Ignore] are computed from other columns and are not stored, so they always follow the
 * stored flags. Unit data sits in parallel columns for the base, auxiliary, minimum and weight
 * units. GetUnits reads the base, auxiliary and minimum sets to build the list of unit choices for
 * the product.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;

using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 商品
    /// </summary>
    [Table("product")]
    public partial class ProductEntity: BaseEntity<long>,IProduct
    {
        /// <summary>
        /// Each indexed column gets its own named index. That lets search by code, name, barcode or
        /// category id run without a full table scan.
        /// </summary>
        [Indexed(Name = "product_Code")]
        public string Code { get; set; }

        /// <summary>
        /// Name is indexed separately from SimpleName, PinYin and FirstPinYin, so each of these
        /// text fields can be searched on its own index.
        /// </summary>
        [Indexed(Name = "product_Name")]
        public string Name { get; set; }

        /// <summary>
        /// 简称
        /// </summary>
        [Indexed(Name = "product_SimpleName")]
        public string SimpleName { get; set; }

        /// <summary>
        /// SAP编码
        /// </summary>
        [Indexed(Name = "product_SapCode")]
        public string SapCode { get; set; }

        /// <summary>
        /// The text name is stored next to BusinessLineId, but only the id below carries an index.
        /// </summary>
        public string BusinessLine { get; set; }

        /// <summary>
        /// 商品业态Id
        /// </summary>
        [Indexed(Name = "product_BusinessLineId")]
        public long BusinessLineId { get; set; }
        /// <summary>
        /// These descriptive text columns have no index. Their matching ids (ProdLineId,
        /// ProdBrandId, ProdDefinedTypeId, ProdBreedId) are stored further down, and only some of
        /// those ids are indexed.
        /// </summary>
        public string ProdLine { get; set; }
        public string ProdBrand { get; set; }
        public string ProdDefinedType { get; set; }
        public string ProdBreed { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        [Indexed(Name = "product_ProdCategory")]
        public string ProdCategory { get; set; }


        /// <summary>
        /// 规格id
        /// </summary>
        [Indexed(Name = "product_ProdSpecId")]
        public long? ProdSpecId { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ProdSpec { get; set; }

        /// <summary>
        /// 基础规格
        /// </summary>
        public string BaseSpec { get; set; }
        /// <summary>
        /// Display name of the tax rate. The rate value is stored next to it, and TaxRateId carries
        /// the index.
        /// </summary>
        public string TaxRateName { get; set; }
        /// <summary>
        /// Kept as decimal alongside its name, so the rate can be read without a lookup by
        /// TaxRateId.
        /// </summary>
        public decimal TaxRate { get; set; }

        /// <summary>
        /// 本品条码
        /// </summary>
        [Indexed(Name = "product_BarCode")]
        public string BarCode { get; set; }

        /// <summary>
        /// 辅助条码
        /// </summary>
        [Indexed(Name = "product_AuxBarCode")]
        public string AuxBarCode { get; set; }

        /// <summary>
        /// 最小条码
        /// </summary>
        [Indexed(Name = "product_MinBarCode")]
        public string MinBarCode { get; set; }
        /// <summary>
        /// Plain text column with no index.
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// 质保期
        /// </summary>
        public int QualityGuarantePeriod { get; set; }

        /// <summary>
        /// 是否竞品
        /// </summary>
        public bool IsCompetion { get; set; }

        /// <summary>
        /// 是否竞品文本
        /// </summary>
        [Ignore]
        public string IsCompetionDesc => IsCompetion ? "是" : "否";
        /// <summary>
        /// Stored flag. IsWelnotoDesc below renders it as 是 or 否.
        /// </summary>
        public bool IsWelnoto { get; set; }
        /// <summary>
        /// Computed and not mapped to a column, so it cannot drift from IsWelnoto.
        /// </summary>
        [Ignore]
        public string IsWelnotoDesc => IsWelnoto ? "是" : "否";
        /// <summary>
        /// IsWeightDesc renders this flag as 计重 or 非计重 rather than yes or no.
        /// </summary>
        public bool IsWeight { get; set; }

        /// <summary>
        /// 是计重商品
        /// </summary>
        [Ignore]
        public string IsWeightDesc => IsWeight ? "计重" : "非计重";
        /// <summary>
        /// Stored flag on the product row itself. IsFavoriteDesc renders it as 是 or 否.
        /// </summary>
        public bool IsFavorite { get; set; }

        /// <summary>
        /// 外部系统产品线Id
        /// </summary>
        [Indexed(Name = "product_ExtProdLineId")]
        public long ExtProdLineId { get; set; }

        /// <summary>
        /// Indexed separately from ExtProdLineId and ExtProdLineName, so the external product line
        /// can be matched by id, code or name.
        /// </summary>
        [Indexed(Name = "product_ExtProdLineCode")]
        public string ExtProdLineCode { get; set; }

        /// <summary>
        /// Named index on the external product line name.
        /// </summary>
        [Indexed(Name = "product_ExtProdLineName")]
        public string ExtProdLineName { get; set; }
        /// <summary>
        /// Computed from IsFavorite and not stored.
        /// </summary>
        [Ignore]
        public string IsFavoriteDesc => IsFavorite ? "是" : "否";


        /// <summary>
        /// 商品是否有效
        /// </summary>
        [Ignore]
        public string IsValidDesc => IsValid ? "是" : "否";

        /// <summary>
        /// 基本单位
        /// </summary>
        public string BaseUnit { get; set; }

        /// <summary>
        /// 辅助单位
        /// </summary>
        public decimal AuxFactor { get; set; }
        /// <summary>
        /// Paired with AuxFactor and AuxUnitId. GetUnits copies these three into the ancillary
        /// entry.
        /// </summary>
        public string AuxUnitName { get; set; }

        /// <summary>
        /// 最小单位
        /// </summary>
        public decimal MinFactor { get; set; }
        /// <summary>
        /// Paired with MinFactor and MinUnitId. GetUnits copies these three into the minimum-unit
        /// entry.
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 计重单位
        /// </summary>
        public decimal WgtFactor { get; set; }
        /// <summary>
        /// Paired with WgtFactor. No weight unit id column exists, and GetUnits never adds a
        /// weight-unit entry.
        /// </summary>
        public string WgtUnitName { get; set; }

        /// <summary>
        /// 计价单位,推荐1,老的逻辑(单位对应数量开启多位小数)
        /// </summary>
        [Indexed(Name = "product_PriceUnit")]
        public string PriceUnit { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        [Indexed(Name = "product_GrossWeight")]
        public decimal GrossWeight { get; set; }
        /// <summary>
        /// Id of the last modifier. The matching display name is stored separately in
        /// ModifyUserName.
        /// </summary>
        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// 最小单位Id
        /// </summary>
        [Indexed(Name = "product_MinUnitId")]
        public long MinUnitId { get; set; }

        /// <summary>
        /// 基本单位ID
        /// </summary>
        [Indexed(Name = "product_BaseUnitId")]
        public long BaseUnitId { get; set; }

        /// <summary>
        /// 辅助单位Id
        /// </summary>
        [Indexed(Name = "product_AuxUnitId")]
        public long AuxUnitId { get; set; }

        /// <summary>
        /// 税率Id
        /// </summary>
        [Indexed(Name = "product_TaxRateId")]
        public long TaxRateId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string PhotoPath { get; set; }

        /// <summary>
        /// 图片Url
        /// </summary>
        public string PhotoPathUrl { get; set; }

        /// <summary>
        /// 基础体积
        /// </summary>
        public decimal? BaseVolume { get; set; }

        /// <summary>
        /// 最小体积
        /// </summary>
        public decimal? MinVolume { get; set; }

        /// <summary>
        /// 物流系数
        /// </summary>
        public decimal? LogisticsFactor { get; set; }
        /// <summary>
        /// 出厂商
        /// </summary>
        public string Factory { get; set; }
        /// <summary>
        /// 产品线ID
        /// </summary>
        [Indexed(Name = "product_ProdLineId")]
        public long? ProdLineId { get; set; }
        /// <summary>
        /// 产品类别ID
        /// </summary>
        [Indexed(Name = "product_ProdBreedId")]
        public long? ProdBreedId { get; set; }

        /// <summary>
        /// 商品品牌ID
        /// </summary>
        [Indexed(Name = "product_ProdBrandId")]
        public long? ProdBrandId { get; set; }

        /// <summary>
        /// 大类ID
        /// </summary>
        [Indexed(Name = "product_ProdCategoryId")]
        public long? ProdCategoryId { get; set; }
        /// <summary>
        /// 产品分类ID
        /// </summary>
        public long? ProdDefinedTypeId { get; set; }
        /// <summary>
        /// 客户渠道分类ID
        /// </summary>
        public long? CustChannelTypeId { get; set; }
        /// <summary>
        /// 客户渠道分类名
        /// </summary>
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// 来源系统类型:0:保留,1:SAP系统,3A1系统，4：企业电厂
        /// </summary>
        public long? SourceSysTypeId { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        [Indexed(Name = "product_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 公司名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 厅级ID
        /// </summary>
        [Indexed(Name = "product_CompanyProductId")]
        public long CompanyProductId { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string MnemonicCode { get; set; }

        /// <summary>
        /// 质保到期预警天数
        /// </summary>
        public int WarrantyWarningDays { get; set; }

        /// <summary>
        /// 是否禁售
        /// </summary>
        public bool IsForbidSale { get; set; }

        /// <summary>
        /// 基本单位可用库存(比如基本单位是个,则可开单数量为10)
        /// </summary>
        public decimal? BaseUsableQty { get; set; }

        /// <summary>
        /// 商品拼音
        /// </summary>
        [Indexed(Name = "product_PinYin")]
        public string PinYin { get; set; }

        /// <summary>
        /// 是商城商品
        /// </summary>
        public bool IsMall { get; set; }

        /// <summary>
        /// 首字母
        /// </summary>
        [Indexed(Name = "product_FirstPinYin")]
        public string FirstPinYin { get; set; }
        /// <summary>
        /// Builds the selectable units in a fixed order: base, ancillary, then minimum. A unit is
        /// added only when its id column is above zero. The final filter then drops any non-base
        /// unit whose factor equals 1. Example: BaseUnitId 5, AuxUnitId 7 with AuxFactor 12,
        /// MinUnitId 9 with MinFactor 1. The min entry is dropped, and the result holds the base
        /// entry (factor 1) and the ancillary entry (factor 12).
        /// </summary>
        public List<ProductUnitItemDto> GetUnits()
        {
            // A new list is built on each call, so callers can change the result without touching
            // the entity.
            List<ProductUnitItemDto> units = new List<ProductUnitItemDto>();
            // An id of zero or below means no base unit. The result then has no base entry, and
            // the list can be empty.
            if (BaseUnitId>0)
            {
                // The base factor is fixed at 1 rather than read from a column, so it stays the
                // reference against which the other units' factors are checked.
                units.Add(new ProductUnitItemDto()
                {
                    UnitType = UnitTypeEnum.Base,
                    ProdId = this.Id,
                    UnitFactor = 1,
                    UnitId = this.BaseUnitId,
                    UnitName = this.BaseUnit,
                });
            }
            // A zero AuxUnitId skips the ancillary unit even when AuxFactor or AuxUnitName are
            // set.
            if (AuxUnitId>0)
            {
                // The ancillary entry takes its factor straight from AuxFactor, with no check for
                // zero or negative values.
                units.Add(new ProductUnitItemDto()
                {
                    UnitType = UnitTypeEnum.Ancillary,
                    ProdId = this.Id,
                    UnitFactor = this.AuxFactor,
                    UnitId = this.AuxUnitId,
                    UnitName = this.AuxUnitName,
                });
            }

            // Same id rule as the other units: a MinUnitId of 0 leaves the minimum unit out.
            if (this.MinUnitId>0)
            {
                // The minimum entry takes its factor from MinFactor unchanged.
                units.Add(new ProductUnitItemDto()
                {
                    UnitType = UnitTypeEnum.Min,
                    ProdId = this.Id,
                    UnitFactor = this.MinFactor,
                    UnitId = this.MinUnitId,
                    UnitName = this.MinUnitName,
                });
            }
            // The base entry is always kept. Ancillary and minimum entries survive only when their
            // factor differs from 1, so a factor of 0 or 0.5 is kept while exactly 1 is removed.
            return units.Where(r => r.UnitType == UnitTypeEnum.Base || r.UnitFactor != 1).ToList();

        }

        /// <summary>
        /// Plain text columns with no index. Nothing in this class reads them.
        /// </summary>
        public string LicenseNoPre { get; set; }

        public string LicenseType { get; set; }

        /// <summary>
        /// Stored without an index, unlike Code and BarCode.
        /// </summary>
        public string Sku { get; set; }

        /// <summary>
        /// Separate from BaseUnit and the unit id columns. GetUnits does not read it.
        /// </summary>
        public string Unit { get; set; }
    }
}

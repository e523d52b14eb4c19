using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq; 

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 企业产品关系实体
    /// </summary>
    [Table("company_product")]
    public class CompanyProductEntity: BaseEntity<long>
    {
        /// <summary>
        /// 企业
        /// </summary>
        [Indexed(Name = "cproduct_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 产品
        /// </summary>
        [Indexed(Name = "cproduct_ProdId")]
        public long ProdId { get; set; }
    }

    /// <summary>
    /// 外部产品线实体
    /// </summary>
    [Table("ext_prod_line_ship")]
    public class ExtProdLineShipEntity : BaseEntity<long>
    {
        /// <summary>
        /// 产品线Id
        /// </summary>
        public long ProdLineId { get; set; }

        /// <summary>
        /// 产品线编码
        /// </summary>
        public string ProdLineCode { get; set; }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProdLineName { get; set; }

        /// <summary>
        /// 外部产品线Id
        /// </summary>
        public long ExtProdLineId { get; set; }

        /// <summary>
        /// 外部产品线名称
        /// </summary>
        public string ExtProdLineName { get; set; }

        /// <summary>
        /// 外部产品线编码
        /// </summary>
        public string ExtProdLineCode { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// 经销商可用库存实体
    /// </summary>
    [Table("ic_stock_bal")]
    public class ICStockBalEntity : BaseEntity<long>
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 库存地点Id
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 产品最小单位
        /// </summary>
        public long MinUnitId { get; set; }

        /// <summary>
        /// 账面可用数量
        /// </summary>
        public decimal UsableQty { get; set; }

        /// <summary>
        /// 现物可用数量
        /// </summary>
        public decimal RealityQty { get; set; }
    }

    /// <summary>
    /// 价格套客户关系实体
    /// </summary>
    [Table("price_set_customer_rel")]
    public class PriceSetCustomerRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// price_set主键ID
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        /// customer_info主键ID
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public long CompanyId { get; set; }
    }

    /// <summary>
    /// 价格套客户类型关系
    /// </summary>
    [Table("price_set_cust_type_rel")]
    public class PriceSetCustTypeRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// 价格套ID
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        /// 客户类型ID
        /// </summary>
        public long CustomerTypeId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// Distributor contract of this relation, the same column as on PriceSetCustomerRelEntity.
        /// It is a non-nullable long, so an unset contract is stored as 0.
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// Company of this relation. It is non-nullable, so an unset value is stored as 0, not
        /// NULL.
        /// </summary>
        public long CompanyId { get; set; }
    }

    /// <summary>
    /// 价格套自定义属性实体
    /// </summary>
    [Table("price_set_defined_attribute")]
    public class PriceSetDefinedAttributeEntity : BaseEntity<long>
    {
        /// <summary>
        /// 价格套ID
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        /// 属性名
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// 价格套明细实体
    /// </summary>
    [Table("price_set_detail")]
    public class PriceSetDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 价格套ID
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 产品单位ID
        /// </summary>
        public long ProdUnitId { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
    }

    /// <summary>
    /// 价格套实体
    /// </summary>
    [Table("price_set")]
    public class PriceSetEntity : BaseEntity<long>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 属性类型 1-用品 2-输出 3-输出2 6-睿米
        /// </summary>
        public int PropertyType { get; set; }

        /// <summary>
        /// Stored as a raw int. Unlike PropertyType, its values are not listed on this entity.
        /// </summary>
        public int RelationType { get; set; }

        /// <summary>
        /// 是否公共价格
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 是否禁止修改经销商
        /// </summary>
        public bool IsDisableModifyDistributor { get; set; }

        /// <summary>
        /// 是否门店价格
        /// </summary>
        public bool IsForShop { get; set; }

        /// <summary>
        /// 是否设置链接1 
        /// </summary>
        public bool? IsAttribute1 { get; set; }

        /// <summary>
        /// 是否设置链接2 
        /// </summary>
        public bool? IsAttribute2 { get; set; }
    }

    /// <summary>
    /// 产品统计实体
    /// </summary>
    [Table("prod_statistic")]
    public class ProdStatisticEntity : BaseEntity<long>
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int SedoCount { get; set; }

        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime StatisticDate { get; set; }
    }

    /// <summary>
    /// 产品事业线渠道类型关系
    /// </summary>
    [Table(TableName)]
    public class ProductBusslineChannelTypeEntity : BaseEntity<long>
    {
        /// <summary>
        /// 表名
        /// </summary>
        internal const string TableName = "mdg_prod_bussline_channeltype";

        /// <summary>
        /// SAP编码
        /// </summary>
        public string ProdSapCode { get; set; }

        /// <summary>
        /// 品类编码
        /// </summary>
        public string ProdCategoryCode { get; set; }

        /// <summary>
        /// 事业线编码
        /// </summary>
        public string BussLineCode { get; set; }

        /// <summary>
        /// 渠道类型编码
        /// </summary>
        public string ChannelTypeCode { get; set; }

        /// <summary>
        /// 是否为自定义渠道类型
        /// </summary>
        public bool IsCustomizedChannelType { get; set; }
    }

    /// <summary>
    /// 产品目录分类
    /// </summary>
    [Table("product_catalog_class")]
    public class ProductCatalogClassificationEntity : BaseEntity<long>
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// 产品目录
    /// </summary>
    [Table("product_catalog_detail")]
    public class ProductCatalogDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键Id
        /// </summary> 
        [PrimaryKey, NotNull,AutoIncrement]
        public override long Id { get; set; }

        /// <summary>
        /// 产品目录分类ID
        /// </summary>
        public long CatalogId { get; set; }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 产品统计关系
    /// </summary>
    [Table("product_catalog_statistics")]
    public class ProductCatalogStatisticsEntity : BaseEntity<long>
    {
        /// <summary>
        /// 产品
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime StatisticDate { get; set; }

        /// <summary>
        /// 产品目录分类
        /// </summary>
        public long CatalogId { get; set; }

        /// <summary>
        /// 产品目录
        /// </summary>
        public  string DetailName { get; set; }

        /// <summary>
        /// 产品目录分类
        /// </summary>
        public string CatalogName { get; set; }
    }

    /// <summary>
    /// 产品实体
    /// </summary>
    [Table("product")]
    public class ProductEntity : BaseEntity<long>, IProduct
    {
        /// <summary>
        /// Each Indexed Name creates one SQLite index. Columns that share a Name are combined into
        /// a single composite index, so every product_ name must stay unique to keep these as
        /// separate single-column indexes.
        /// </summary>
        [Indexed(Name = "product_Code")]
        public string Code { get; set; }

        [Indexed(Name = "product_Name")]
        public string Name { get; set; }

        [Indexed(Name = "product_SimpleName")]
        public string SimpleName { get; set; }

        [Indexed(Name = "product_SapCode")]
        public string SapCode { get; set; }

        public string BusinessLine { get; set; }

        /// <summary>
        /// Non-nullable, so a product without a business line is stored with 0. ProdLineId and the
        /// other class ids below are nullable and store NULL instead.
        /// </summary>
        [Indexed(Name = "product_BusinessLineId")]
        public long BusinessLineId { get; set; }

        public string ProdLine { get; set; }

        public string ProdBrand { get; set; }

        public string ProdDefinedType { get; set; }

        public string ProdBreed { get; set; }

        [Indexed(Name = "product_ProdCategory")]
        public string ProdCategory { get; set; }

        /// <summary>
        /// Nullable: NULL means no spec is linked, which is different from an id of 0.
        /// </summary>
        [Indexed(Name = "product_ProdSpecId")]
        public long? ProdSpecId { get; set; }

        public string ProdSpec { get; set; }

        public string BaseSpec { get; set; }

        public string TaxRateName { get; set; }

        public decimal TaxRate { get; set; }

        [Indexed(Name = "product_BarCode")]
        public string BarCode { get; set; }

        [Indexed(Name = "product_AuxBarCode")]
        public string AuxBarCode { get; set; }

        [Indexed(Name = "product_MinBarCode")]
        public string MinBarCode { get; set; }

        public string PackageName { get; set; }

        public int QualityGuarantePeriod { get; set; }

        public bool IsCompetion { get; set; }

        /// <summary>
        /// Ignore keeps these display-only text properties out of the table. They are computed from
        /// the matching flag on every read, so they cannot drift from it.
        /// </summary>
        [Ignore]
        public string IsCompetionDesc => IsCompetion ? "是" : "否";

        public bool IsWelnoto { get; set; }

        [Ignore]
        public string IsWelnotoDesc => IsWelnoto ? "是" : "否";

        public bool IsWeight { get; set; }

        /// <summary>
        /// Unlike the yes/no descriptions, this one returns the weighed or not-weighed wording.
        /// </summary>
        [Ignore]
        public string IsWeightDesc => IsWeight ? "计重" : "非计重";

        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsFavorite { get; set; }

        [Indexed(Name = "product_ExtProdLineId")]
        public long ExtProdLineId { get; set; }

        [Indexed(Name = "product_ExtProdLineCode")]
        public string ExtProdLineCode { get; set; }

        [Indexed(Name = "product_ExtProdLineName")]
        public string ExtProdLineName { get; set; }

        /// <summary>
        /// 是否收藏
        /// </summary>
        [Ignore]
        public string IsFavoriteDesc => IsFavorite ? "是" : "否";

        /// <summary>
        /// 是否有效
        /// </summary>
        [Ignore]
        public string IsValidDesc => IsValid ? "是" : "否";

        /// <summary>
        /// Display name for BaseUnitId. GetUnits pairs it with that id and a factor of 1.
        /// </summary>
        public string BaseUnit { get; set; }

        /// <summary>
        /// GetUnits uses this as the aux unit's factor. A value of exactly 1 removes the aux unit
        /// from that list.
        /// </summary>
        public decimal AuxFactor { get; set; }

        public string AuxUnitName { get; set; }

        /// <summary>
        /// GetUnits uses this as the min unit's factor. A value of exactly 1 removes the min unit
        /// from that list.
        /// </summary>
        public decimal MinFactor { get; set; }

        public string MinUnitName { get; set; }

        /// <summary>
        /// GetUnits does not read this weight factor, so the weight unit never appears among the
        /// returned units.
        /// </summary>
        public decimal WgtFactor { get; set; }

        public string WgtUnitName { get; set; }

        /// <summary>
        /// 产品价格单位
        /// </summary>
        [Indexed(Name = "product_PriceUnit")]
        public string PriceUnit { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        [Indexed(Name = "product_GrossWeight")]
        public decimal GrossWeight { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// An id of 0 or less counts as "no min unit", and GetUnits skips it.
        /// </summary>
        [Indexed(Name = "product_MinUnitId")]
        public long MinUnitId { get; set; }

        /// <summary>
        /// An id of 0 or less counts as "no base unit". GetUnits then returns only aux or min
        /// units, or an empty list.
        /// </summary>
        [Indexed(Name = "product_BaseUnitId")]
        public long BaseUnitId { get; set; }

        /// <summary>
        /// An id of 0 or less counts as "no aux unit", and GetUnits skips it.
        /// </summary>
        [Indexed(Name = "product_AuxUnitId")]
        public long AuxUnitId { get; set; }

        [Indexed(Name = "product_TaxRateId")]
        public long TaxRateId { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// 图片路径 
        /// </summary>
        public string PhotoPath { get; set; }

        /// <summary>
        /// 图片路径URL
        /// </summary>
        public string PhotoPathUrl { get; set; }

        public decimal? BaseVolume { get; set; }

        public decimal? MinVolume { get; set; }

        /// <summary>
        /// 物流系数
        /// </summary>
        public decimal? LogisticsFactor { get; set; }

        /// <summary>
        /// 厂家
        /// </summary>
        public string Factory { get; set; }

        /// <summary>
        /// 产品线Id
        /// </summary>
        [Indexed(Name = "product_ProdLineId")]
        public long? ProdLineId { get; set; }

        /// <summary>
        /// 产品品类Id
        /// </summary>
        [Indexed(Name = "product_ProdBreedId")]
        public long? ProdBreedId { get; set; }

        /// <summary>
        /// 产品品牌Id
        /// </summary>
        [Indexed(Name = "product_ProdBrandId")]
        public long? ProdBrandId { get; set; }

        /// <summary>
        /// 产品类别Id
        /// </summary>
        [Indexed(Name = "product_ProdCategoryId")]
        public long? ProdCategoryId { get; set; }

        /// <summary>
        /// 产品自定义类型Id
        /// </summary>
        public long? ProdDefinedTypeId { get; set; }

        /// <summary>
        /// 渠道类型ID
        /// </summary>
        public long? CustChannelTypeId { get; set; }

        /// <summary>
        /// 渠道类型名称
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 原始系统类型
        /// </summary>
        public long? SourceSysTypeId { get; set; }

        /// <summary>
        /// 企业Id
        /// </summary>
        [Indexed(Name = "product_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 企业产品关系ID
        /// </summary>
        [Indexed(Name = "product_CompanyProductId")]
        public long CompanyProductId { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string MnemonicCode { get; set; }

        /// <summary>
        /// 保质期预警天数
        /// </summary>
        public int WarrantyWarningDays { get; set; }

        /// <summary>
        /// 是否禁用销售
        /// </summary>
        public bool IsForbidSale { get; set; }

        /// <summary>
        /// 账面冻结可用数量
        /// </summary>
        public decimal? BaseUsableQty { get; set; }

        /// <summary>
        /// 拼音1
        /// </summary>
        [Indexed(Name = "product_PinYin")]
        public string PinYin { get; set; }

        /// <summary>
        /// 拼音2
        /// </summary>
        [Indexed(Name = "product_FirstPinYin")]
        public string FirstPinYin { get; set; }

        /// <summary>
        /// 是否商城产品
        /// </summary>
        public bool IsMall { get; set; }


        /// <summary>
        /// 获取拆零包规单位列表
        /// </summary>
        /// <returns></returns>
        public List<ProductUnitItemDto> GetUnits()
        {
            // Units are added in the fixed order base, aux, min, and the final filter keeps that
            // order.
            List<ProductUnitItemDto> unitItems = new List<ProductUnitItemDto>();
            // Only positive unit ids are included. A zero id means the product has no unit of that
            // kind.
            if (BaseUnitId > 0)
            {
                // The base unit's factor is fixed at 1, whatever is stored elsewhere.
                unitItems.Add(new ProductUnitItemDto
                {
                    UnitType = UnitTypeEnum.BaseUnit,
                    ProdId = Id,
                    UnitFactor = 1,
                    UnitId = BaseUnitId,
                    UnitName = BaseUnit
                });
            }
            if (AuxUnitId > 0)
            {
                // The factor is copied as stored. No check is made for zero or negative values.
                unitItems.Add(new ProductUnitItemDto
                {
                    UnitType = UnitTypeEnum.AuxUnit,
                    ProdId = Id,
                    UnitFactor = AuxFactor,
                    UnitId = AuxUnitId,
                    UnitName = AuxUnitName
                });
            }
            if (MinUnitId > 0)
            {
                // The factor is copied as stored, the same as for the aux unit.
                unitItems.Add(new ProductUnitItemDto
                {
                    UnitType = UnitTypeEnum.MinUnit,
                    ProdId = Id,
                    UnitFactor = MinFactor,
                    UnitId = MinUnitId,
                    UnitName = MinUnitName
                });
            }
            // Keeps the base unit and drops any aux or min unit whose factor is exactly 1, because
            // that unit equals the base. Example: base bottle id 5, aux case id 8 factor 12, min
            // id 9 factor 1, which returns bottle(1) and case(12).
            return unitItems.Where(r => r.UnitType == UnitTypeEnum.BaseUnit || r.UnitFactor != 1).ToList();
        }
    }

    /// <summary>
    /// 产品线实体
    /// </summary>
    [Table("product_line")]
    public class ProductLineEntity : BaseEntity<long>
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// Nullable, so NULL (not set) is stored apart from false. ProductEntity.IsWelnoto is a
        /// plain bool.
        /// </summary>
        public bool? IsWelnoto { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        public long MdpId { get; set; }

    }

    /// <summary>
    /// 收藏产品
    /// </summary>
    [Table("user_product_favorite")]
    public class UserProductFavoriteEntity : BaseEntity<long>
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        [Indexed(Name = "favorite_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        [Indexed(Name = "favorite_UserId")]
        public long UserId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        [Indexed(Name = "favorite_ProdId")]
        public long ProdId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}

using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq; 

namespace LanvoBex.Mobile.Stores.Entity
{
    public partial class CompanyProductEntity: BaseEntity<long>
    {
    }
    public partial class ExtProdLineShipEntity : BaseEntity<long>
    {
    }
    public partial class ICStockBalEntity : BaseEntity<long>
    {
    }
    public partial class PriceSetCustomerRelEntity : BaseEntity<long>
    {
    }
    public partial class PriceSetCustTypeRelEntity : BaseEntity<long>
    {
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
    public partial class PriceSetDetailEntity : BaseEntity<long>
    {
    }
    public partial class PriceSetEntity : BaseEntity<long>
    {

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
    public partial class ProdStatisticEntity : BaseEntity<long>
    {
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
    public partial class ProductEntity : BaseEntity<long>, IProduct
    {
    }
    public partial class ProductLineEntity : BaseEntity<long>
    {

    }
    public partial class UserProductFavoriteEntity : BaseEntity<long>
    {
    }
}

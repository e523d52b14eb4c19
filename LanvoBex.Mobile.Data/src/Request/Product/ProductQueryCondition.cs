using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ProductQueryCondition
    {
        /// <summary>
        /// Ids filter; the doc comments below give the precedence among the code and barcode
        /// lookups.
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public List<string> CodeCompanys { get; set; }

        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public List<string> Codes { get; set; }

        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public string MinBarCode { get; set; }

        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public string MixedBarCode { get; set; }

        /// <summary>
        /// 优先级如下(优先级从高到低)
        ///     [NotNull][CodeCompany][1]
        ///     [NotNull][Code][1]
        ///     [NotNull][BarCode]
        ///     [NotNull][MixedBarCode]
        ///     [Null][NameOrCode]
        /// </summary>
        public string NameOrCode { get; set; }

        public List<long> BusinessLineIds { get; set; }

        public List<long> ProdLineIds { get; set; }

        public List<long> ProdBrandIds { get; set; }

        public List<long> ProdBreedIds { get; set; }

        public List<long> ProdCategoryIds { get; set; }

        public bool? IsWelnoto { get; set; }

        public long? CompanyId { get; set; }


        /// <summary>
        /// Nullable; null leaves favourites unfiltered, and FavoriteUser names whose favourites are
        /// meant.
        /// </summary>
        public bool? IsFavorite { get; set; }

        /// <summary>
        /// 当前查询人
        /// </summary>
        public long FavoriteUser { get; set; }
        public long? ExtProdLineId { get; set; }
        /// <summary>
        /// Defaults to true, so only valid products are asked for unless the caller sets false or
        /// null.
        /// </summary>
        public bool? IsValid { get; set; } = true;
        public string CategoryCode { get; set; }
        public long? DistributorId { get; set; }
        public List<long> WarehouseIds { get; set; }
        /// <summary>
        /// 封存排除, 是否过滤库存为0的商品
        /// </summary>
        public bool FilterStock { get; set; }
        public long? ChannelTypeId { get; set; }
        public long? CustTypeId { get; set; }

        /// <summary>
        /// 业务线
        /// </summary>
        public BusinessLineEnum? BusinessLine { get; set; }

        /// <summary>
        /// 过滤非本公司产品线
        /// </summary>
        public bool IsLimitNotWelnoto { get; set; } 

        public long? StandardMarketId { get; set; }

        public string RegionType { get; set; } 
        /// <summary>
        /// sfa客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 扩展产品线排序
        /// </summary>
        public bool IsOrderByExtProdLine { get; set; }


        /// <summary>
        /// 一级品目录ID
        /// </summary>
        public long? FirstLevelCatalogId { get; set; }

        /// <summary>
        /// 二级品目录ID
        /// </summary>
        public List<long> SecondLevelCatalogIds { get; set; }

        /// <summary>
        /// 是否忽略分页查询
        /// </summary>
        public bool IgnorePage { get; set; }
    }
}

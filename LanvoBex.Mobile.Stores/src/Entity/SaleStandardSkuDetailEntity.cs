/*
 * Stores one SKU detail of a sale standard as a flat SQLite row in sale_standard_sku_detail.
 * Product hierarchy ids and names, prices, rates and progress figures are plain columns. Each flag
 * is kept twice: an ignored bool used by code, and an int column with a Data suffix that SQLite
 * persists as 0 or 1. Nested lists such as sales histories, sales statistics and quota details are
 * held as JSON text columns. Ignored wrapper properties expose them, deserializing on each get and
 * serializing on each set, so each read returns a new list that must be assigned back to save
 * edits.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 达标-sku详情
    /// </summary>
    [Table("sale_standard_sku_detail")]
    public class SaleStandardSkuDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 图片
        /// </summary>
        [Ignore]
        public List<string> Photo { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string PhotoJson { get; set; }

        /// <summary>
        /// 厂商id
        /// </summary>
        public long ProdIndustryId { get; set; }

        /// <summary>
        /// 管理品牌id
        /// </summary>
        public long ManagementBrandId { get; set; }

        /// <summary>
        /// 产品系列id
        /// </summary>
        public long ProdClass1Id { get; set; }

        /// <summary>
        /// 产品系列名称
        /// </summary>
        public string ProdClass1Name { get; set; }

        /// <summary>
        /// 产品系列代码
        /// </summary>
        public string ProdClass1Code { get; set; }

        /// <summary>
        /// 生产品牌id
        /// </summary>
        public long ProdBrandId { get; set; }

        /// <summary>
        /// 生产品牌名称
        /// </summary>
        public string ProdBrandName { get; set; }

        /// <summary>
        /// 产品类型id
        /// </summary>
        public long ProdCategoryId { get; set; }

        /// <summary>
        /// 产品品系id
        /// </summary>
        public long ProdBreedId { get; set; }

        /// <summary>
        /// 管理品牌名称
        /// </summary>
        public string ManagementBrandName { get; set; }

        /// <summary>
        /// 项目id
        /// </summary>
        public long ProdBrandProjectId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProdBrandProjectName { get; set; }

        /// <summary>
        /// 产品规格id
        /// </summary>
        public long ProdSpecId { get; set; }

        /// <summary>
        /// 产品规格名称
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 产品规格代码
        /// </summary>
        public string ProdSpecCode { get; set; }

        /// <summary>
        /// 产品包装尺寸id
        /// </summary>
        public long ProdBaseSpecId { get; set; }

        /// <summary>
        /// 产品包装尺寸名称
        /// </summary>
        public string ProdBaseSpecName { get; set; }

        /// <summary>
        /// 基本单位代码
        /// </summary>
        public string BaseUnitCode { get; set; }

        /// <summary>
        /// 基本单位名称
        /// </summary>
        public string BaseUnitName { get; set; }

        /// <summary>
        /// 产品口味id
        /// </summary>
        public long ProdTasteId { get; set; }

        /// <summary>
        /// 口味名称
        /// </summary>
        public string ProdTasteName { get; set; }

        /// <summary>
        /// 产品 ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProdName { get; set; }
        public string ProdLineName { get; set; }
        public string ProdCategoryName { get; set; }
        public string ProdBreedName { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public long SupplierId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 展陈次数
        /// </summary>
        public int ExhibitionsCount { get; set; }

        /// <summary>
        /// 规定陈列总量
        /// </summary>
        public int MerchandisingsCount { get; set; }

        /// <summary>
        /// 规定陈列数量
        /// </summary>
        public int MerchandisingCount { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal QuantityOfWelnoto { get; set; }

        /// <summary>
        /// 占陈列标准比
        /// </summary>
        public decimal StandardRate { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SalesAmount { get; set; }

        /// <summary>
        /// 占货架比
        /// </summary>
        public decimal RateOfShelf { get; set; }

        /// <summary>
        /// 占集团全国销售比
        /// </summary>
        public decimal RateOfWelnotoNationwide { get; set; }

        /// <summary>
        /// 占总体全国销售比
        /// </summary>
        public decimal RateOfNationwide { get; set; }

        /// <summary>
        /// 折扣度
        /// </summary>
        public decimal DiscountRate { get; set; }

        /// <summary>
        /// 是否异常终端
        /// </summary>
        [Ignore]
        public bool IsExceptionTerminal { get; set; }
        /// <summary>
        /// Persisted form of IsExceptionTerminal. SQLite ignores the bool, so this int is the
        /// column that survives a save and load, and loading a row sets the bool through the setter
        /// below.
        /// </summary>
        public int IsExceptionTerminalData
        {
            // true is written as 1, false as 0.
            get => IsExceptionTerminal ? 1 : 0;
            // Only 1 counts as true: a stored 0, 2 or -1 all load as false, so values other than 0
            // and 1 are not kept.
            set => IsExceptionTerminal = value == 1;
        }



        /// <summary>
        /// 是否截断沟通
        /// </summary>
        [Ignore]
        public bool IsBreakCommunication { get; set; }
        /// <summary>
        /// Same 0/1 mapping for IsBreakCommunication; without this column the bool would come back
        /// false after every reload.
        /// </summary>
        public int IsBreakCommunicationData
        {
            get => IsBreakCommunication ? 1 : 0;
            set => IsBreakCommunication = value == 1;
        }


        /// <summary>
        /// 是否KSHOP订货
        /// </summary>
        [Ignore]
        public bool IsKShopOrder { get; set; }
        /// <summary>
        /// 0/1 column for IsKShopOrder, mapped the same way.
        /// </summary>
        public int IsKShopOrderData
        {
            get => IsKShopOrder ? 1 : 0;
            set => IsKShopOrder = value == 1;
        }

        /// <summary>
        /// 是否冷柜无法陈列
        /// </summary>
        [Ignore]
        public bool IsColdCabinetMerchandising { get; set; }
        /// <summary>
        /// 0/1 column for IsColdCabinetMerchandising.
        /// </summary>
        public int IsColdCabinetMerchandisingData
        {
            get => IsColdCabinetMerchandising ? 1 : 0;
            set => IsColdCabinetMerchandising = value == 1;
        }

        /// <summary>
        /// 是否客户促销
        /// </summary>
        [Ignore]
        public bool IsCustomerPromotion { get; set; }
        /// <summary>
        /// 0/1 column for IsCustomerPromotion.
        /// </summary>
        public int IsCustomerPromotionData
        {
            get => IsCustomerPromotion ? 1 : 0;
            set => IsCustomerPromotion = value == 1;
        }

        /// <summary>
        /// 是否关键SKU
        /// </summary>
        [Ignore]
        public bool IsKeySku { get; set; }
        /// <summary>
        /// 0/1 column for IsKeySku; the sale_standard_sku entity instead stores its IsKeySku bool
        /// directly.
        /// </summary>
        public int IsKeySkuData
        {
            get => IsKeySku ? 1 : 0;
            set => IsKeySku = value == 1;
        }

        /// <summary>
        /// 建议价/公斤
        /// </summary>
        public decimal SuggestPrice { get; set; }

        /// <summary>
        /// 最低价/公斤
        /// </summary>
        public decimal MinimumPrice { get; set; }

        /// <summary>
        /// 差异原因
        /// </summary>
        public string ExceptionReason { get; set; }

        /// <summary>
        /// 差异原因内容
        /// </summary>
        public string ExceptionReasonContent { get; set; }

        /// <summary>
        /// 截断沟通时间
        /// </summary>
        public string BreakCommunicationTime { get; set; }

        /// <summary>
        /// 陈列标准计划进度
        /// </summary>
        public decimal StandardSchedule { get; set; }

        /// <summary>
        /// 陈列标准计划进度真实数据
        /// </summary>
        public decimal StandardScheduleRateReal { get; set; }

        /// <summary>
        /// 关键SKU计划进度
        /// </summary>
        public decimal KeySkuSchedule { get; set; }

        /// <summary>
        /// Plain decimal column, kept apart from QuotaDetailsJson; nothing in this class computes
        /// it.
        /// </summary>
        public decimal OrdersByQuota { get; set; }


        /// <summary>
        /// 关键SKU计划进度真实数据
        /// </summary>
        public decimal KeySkuScheduleRateReal { get; set; }

        /// <summary>
        /// 销售历史记录Json
        /// </summary>
        public string SalesHistoriesJson { get; set; }

        /// <summary>
        /// Backing text column for SalesHistoriesHeader, holding a serialized list of
        /// SaleStandardSkuDetailSohHeaderDto.
        /// </summary>
        public string SalesHistoriesHeaderJson { get; set; }

        /// <summary>
        /// 库存建议
        /// </summary>
        public string StockSuggestion { get; set; }


        /// <summary>
        /// 截断沟通附件
        /// </summary>
        public string BreakCommunicationFileUrl { get; set; }

        /// <summary>
        /// 异常产品
        /// </summary>
        public string ExceptionProduct { get; set; }
        /// <summary>
        /// Backing text column for QuotaDetails, holding a serialized list of
        /// SaleStandardOrderByQuotaDto.
        /// </summary>
        public string QuotaDetailsJson { get; set; }

        /// <summary>
        /// 销售额统计Json
        /// </summary>
        public string SalesStatisticsJson { get; set; }

        /// <summary>
        /// 销售历史记录
        /// </summary>
        [Ignore]
        public List<SaleStandardSkuDetailSohDto> SalesHistories
        {
            // Parses SalesHistoriesJson on every access and returns a new list each time, so edits
            // to its items are saved only after the list is assigned back.
            get
            {
                // If IsNull reports the column as unset, an empty list is returned and nothing is
                // parsed.
                if (SalesHistoriesJson.IsNull())
                    return new List<SaleStandardSkuDetailSohDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardSkuDetailSohDto>>(SalesHistoriesJson);
            }
            // Replaces the whole column with the serialized list instead of merging with what was
            // stored.
            set
            {
                // Null becomes an empty list before serializing, so the column is written as "[]"
                // rather than left unset.
                if (value == null)
                    value = new List<SaleStandardSkuDetailSohDto>();
                SalesHistoriesJson = JsonConvert.SerializeObject(value);
            }
        }


        /// <summary>
        /// 销售历史记录
        /// </summary>
        [Ignore]
        public List<SaleStandardSkuDetailSohHeaderDto> SalesHistoriesHeader
        {
            get
            {
                // The only wrapper here that checks with IsNullOrEmpty instead of IsNull; when
                // that check passes, an empty list is returned.
                if (SalesHistoriesHeaderJson.IsNullOrEmpty())
                    return new List<SaleStandardSkuDetailSohHeaderDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardSkuDetailSohHeaderDto>>(SalesHistoriesHeaderJson);
            }
            set
            {
                if (value == null)
                    value = new List<SaleStandardSkuDetailSohHeaderDto>();
                SalesHistoriesHeaderJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 销售额统计
        /// </summary>
        [Ignore]
        public List<SaleStandardSkuDetailSalesStatisticsDto> SalesStatistics
        {
            // Same read pattern over SalesStatisticsJson: an unset column gives an empty list,
            // otherwise a freshly deserialized one.
            get
            {
                if (SalesStatisticsJson.IsNull())
                    return new List<SaleStandardSkuDetailSalesStatisticsDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardSkuDetailSalesStatisticsDto>>(SalesStatisticsJson);
            }
            // Assigning null stores "[]", so a later read returns an empty list through the
            // deserializer.
            set
            {
                if (value == null)
                    value = new List<SaleStandardSkuDetailSalesStatisticsDto>();
                SalesStatisticsJson = JsonConvert.SerializeObject(value);
            }
        }


        /// <summary>
        /// Ignored by SQLite; the quota list lives only in QuotaDetailsJson and is rebuilt from it
        /// on each read.
        /// </summary>
        [Ignore]
        public List<SaleStandardOrderByQuotaDto> QuotaDetails
        {
            get
            {
                // An unset column returns an empty list without parsing.
                if (QuotaDetailsJson.IsNull())
                    return new List<SaleStandardOrderByQuotaDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardOrderByQuotaDto>>(QuotaDetailsJson);
            }
            // Serializes the list into QuotaDetailsJson; OrdersByQuota is a separate column and is
            // not derived from this list here.
            set
            {
                if (value == null)
                    value = new List<SaleStandardOrderByQuotaDto>();
                QuotaDetailsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 异常原因/违规记录
        /// </summary>
        public string ExceptionReasonData { get; set; }
    }
}

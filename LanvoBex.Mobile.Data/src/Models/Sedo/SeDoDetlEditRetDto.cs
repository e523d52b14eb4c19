/*
 * Holds one detail line of a bill that is being edited: the product, its warehouse, the chosen
 * unit and the units it can switch to, prices, quantities, tax, history and stock figures, and
 * binding-rule and gift fields. Every member is a plain auto-property with no logic, so values go
 * through Newtonsoft.Json exactly as received, except AdditionalId, which is never serialized and
 * is left at 0 after deserialization.
 */
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Implements IWarehouseDto, so a line can be passed wherever that interface is expected.
    /// </summary>
    public class SeDoDetlEditRetDto : IWarehouseDto
    {
        /// <summary>
        /// A non-nullable long, unlike the nullable Id in SeDoDetlCreateOrUpdateDto, so a payload
        /// without an Id gives 0 here rather than null.
        /// </summary>
        public long Id { get; set; }

        public long BillId { get; set; }
        public long WareHouseId { get; set; }
        public string WareHouseName { get; set; }
        public long ProdId { get; set; }
        public string ProdCode { get; set; }
        public string ProdName { get; set; }
        public string ProdSpecName { get; set; }
        public long ItemTypeId { get; set; }

        //实际传输商品是一个，但是扩展属性不同的情况 需要多一个属性进行区分
        [JsonIgnore]
        public long AdditionalId { get; set; }
        public string ItemTypeName { get; set; }
        /// <summary>
        /// Stored as supplied. It is not derived from Amount / Quantity, unlike the computed Price
        /// in SedoDeliveryDetailDto.
        /// </summary>
        public decimal Price { get; set; }

        public long UnitId { get; set; }
        public string UnitName { get; set; }
        public decimal Quantity { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// The serialized key keeps the spelling MinUintId, so renaming this property changes the
        /// JSON field name.
        /// </summary>
        public long MinUintId { get; set; }

        public string MinUnitName { get; set; }
        /// <summary>
        /// MinUnitQty, BaseUnitQty and Weight are independent values. Nothing here recalculates
        /// them when Quantity or UnitId changes.
        /// </summary>
        public decimal MinUnitQty { get; set; }
        public decimal BaseUnitQty { get; set; }
        public decimal Weight { get; set; }
        public decimal WgtFactor { get; set; }

        public long TaxRateId { get; set; }
        public string TaxRateName { get; set; }
        /// <summary>
        /// NoTaxPrice and NoTaxAmount are kept as given rather than computed from Price and the tax
        /// rate.
        /// </summary>
        public decimal NoTaxPrice { get; set; }
        public decimal NoTaxAmount { get; set; }
        public decimal GiveAmount { get; set; }
        public string Remark { get; set; }

        /// <summary>
        /// 单位数组
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        /// <summary>
        /// 历史订单价格
        /// </summary>
        public decimal? HistoryPrice { get; set; }

        /// <summary>
        /// 历史订单单位
        /// </summary>
        public string HistoryUnitName { get; set; }
        /// <summary>
        /// 历史订单单位iD
        /// </summary>
        public long? HistoryUnitId { get; set; }

        /// <summary>
        /// 可用量(单位基于基本单位）
        /// </summary>
        public decimal? UsableQty { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays null and can be told apart from a real zero.
        /// </summary>
        public decimal? MinUsableQty { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 商品图片地址
        /// </summary>
        public string ProdPhotoUrl { get; set; }
        /// <summary>
        /// 图片全路径
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }
        /// <summary>
        /// 费用
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单详情的id
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// 剩余量
        /// </summary>
        public decimal? RemainQty { get; set; }

        /// <summary>
        /// 订单扩展信息
        /// </summary>
        public SedoPurchaseOrderDto DetailExt { get; set; }

        /// <summary>
        /// Stays null when the payload omits it, so check for null before iterating.
        /// </summary>
        public List<BillDetailBatchDto> BatchDetails { get; set; }

        /// <summary>
        /// 当前绑定类型
        /// </summary>
        public SedoProductBindType? BindType { get; set; }
        /// <summary>
        /// 绑定类型-标准
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 使用的规则code
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 订货价 用作订货绑定订货条件使用
        /// </summary>
        public decimal PurchasePrice { get; set; }
        /// <summary>
        /// 上次订货金额
        /// </summary>
        public decimal? LastPrice { get; set; }
        /// <summary>
        /// 是否选中赠品
        /// </summary>
        public bool? IsSelectedGift { get; set; }
    }
}

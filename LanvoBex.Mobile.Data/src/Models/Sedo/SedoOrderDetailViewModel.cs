using System.Collections.Generic;
using Newtonsoft.Json;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// One line of an outbound order as shown in lists. Many properties take their JSON keys from
    /// attributes, so the C# name is not the wire name; for example, Name reads ProdName and SedoId
    /// reads BillId. Subtotals here are recomputed from Price, Quantity and discounts on each read.
    /// </summary>
    public class SedoOrderDetailViewModel
    {
        public long Id { get; set; }
        /// <summary>
        /// 出库主表ID
        /// </summary>
        [JsonProperty(PropertyName = "BillId")]
        public long SedoId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("ProdId")]
        public long ProdId { get; set; }

        /// <summary>
        /// 商品图片URL的完整路径
        /// </summary>
        [JsonProperty(PropertyName = "ProdPhotoUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty(PropertyName = "ProdPhotoFullUrl")]
        public string ImageFullUrl { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty(PropertyName = "ProdName")]
        public string Name { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [JsonProperty(PropertyName = "ProdSpecName")]
        public string Spec { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal Count => Quantity;

        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 订货单位数
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 小单位
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 条形码
        /// </summary>
        [JsonProperty(PropertyName = "ProdBarCode")]
        public string BarCode { get; set; }

        /// <summary>
        /// 物料代码
        /// </summary>
        [JsonProperty(PropertyName = "ProdCode")]
        public string ProdCode { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        [JsonProperty(PropertyName = "WareHouseName")]
        public string Warehouse { get; set; }

        /// <summary>
        /// 订单类型ID
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// Subtracted inside OriginalSubtotal for non-gift lines. Also summed into
        /// SedoOrderItemDto.TotalCostDiscountAmount, for non-gift lines only.
        /// </summary>
        public decimal DiscountAmount { get; set; }
        
        /// <summary>
        /// Must stay JsonIgnore: IsPromotionGift already claims the JSON key IsGift, and two
        /// members under one name make Newtonsoft.Json throw. This flag is derived from ItemTypeId
        /// == 13 and is never read from JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsGift => ItemTypeId == (long)OrderItemType.Gift;

        public string Title => Name;

        /// <summary>
        /// 单品实际金额(= OriginalSubtotal - FullReductionAmount)
        /// </summary>
        public decimal RealSubtotal => OriginalSubtotal - FullReductionAmount;

        /// <summary>
        /// 单品原始总金额
        /// </summary>
        public decimal OriginalSubtotal => IsGift ? 0 : Price * Count - DiscountAmount;

        /// <summary>
        /// 商品最小单位条码
        /// </summary>
        public string ProdMinBarCode { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// 专供客户 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 秒杀
        /// </summary>
        [JsonProperty("IsMiaoSha")]
        public bool IsPromotionMiaoSha { get; set; }

        /// <summary>
        /// 专供客户
        /// </summary>
        [JsonProperty("IsSpecial")]
        public bool IsPromotionSpecial { get; set; }

        /// <summary>
        /// 赠品
        /// </summary>
        [JsonProperty("IsGift")]
        public bool IsPromotionGift { get; set; }
        
        /// <summary>
        /// Read from JSON; OriginalSubtotal and RealSubtotal do not use it.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单明细引用ID
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// 采购订单明细
        /// </summary>
        [JsonProperty(PropertyName = "DetailExt")]
        public SedoPurchaseOrderDto PurchaseOrder { get; set; }

        /// <summary>
        /// 批次明细
        /// </summary>
        public List<BillDetailBatchDto> BatchDetails { get; set; }

        /// <summary>
        /// 是否显示赠品标签
        /// </summary>
        public bool IsShowPromotionGift => IsPromotionGift || PurchaseOrder?.PromotionType == SedoPromotionType.FullGift;

        /// <summary>
        /// 订单明细是否满减
        /// </summary>
        public bool IsFullReduction => PurchaseOrder?.DetailFrMatchAmount > 0;

        /// <summary>
        /// True exactly when FullReductionAmount is non-zero. Example: Price 12, Quantity 5 and
        /// DiscountAmount 4 give an OriginalSubtotal of 56. A DetailFrMatchAmount of 6 then gives a
        /// RealSubtotal of 50, so this is true.
        /// </summary>
        public bool IsAmountNotEqual => OriginalSubtotal != RealSubtotal;

        /// <summary>
        /// 单品满减金额
        /// </summary>
        public decimal FullReductionAmount => PurchaseOrder?.DetailFrMatchAmount ?? 0;

        /// <summary>
        /// 是否绑定了
        /// </summary>
        public bool IsBind => BindType == SedoProductBindType.Bind || BindType == SedoProductBindType.Bound;

        /// <summary>
        /// Null counts as not bound in IsBind.
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        public SedoBindRuleType  RuleType { get; set; }


        public string RuleCode { get; set; }
        
        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal PurchasePrice { get; set; }

        /// <summary>
        /// 上一次订单价格
        /// </summary>
        public decimal? LastPrice { get; set; }

        /// <summary>
        /// When null, PolicyPrice reads 0 and ApplyTypeName falls back to 价格套.
        /// </summary>
        public SedoOrderSearchDetailPriceApprovalDto DetailPriceApproval { get; set; }

        /// <summary>
        /// 政策价
        /// </summary>
        public decimal PolicyPrice => DetailPriceApproval?.ApprovalSrcPrice ?? 0;

        /// <summary>
        /// 完全成本单价
        /// </summary>
        public decimal? ProdCost { get; set; }

        /// <summary>
        /// 完全成本金额
        /// </summary>
        public decimal? ProdCostAmount { get; set; }

        /// <summary>
        /// 毛利按照毛利计算的出库成本单价(优先已出库成本计算)
        /// </summary>
        public decimal? GrossProdCost { get; set; }

        /// <summary>
        /// 毛利
        /// </summary>
        public decimal GrossProfit { get; set; }

        /// <summary>
        /// 价格核批类型对应的文本(价格套/促销价)
        /// </summary>
        public string ApplyTypeName
        {
            get
            {
                // Lowercased with the invariant culture, so "Promotion" and "PROMOTION" both
                // match. A null or unknown type takes the default branch.
                var typeText = this.DetailPriceApproval?.ApprovalSrcType?.ToLowerInvariant() switch
                {
                    // 价格套
                    "priceset" => "价格套",
                    // 促销
                    "promotion" => "促销价",
                    _ => "价格套",
                };

                // Example: type "promotion" with UnitName 箱 gives 促销价（箱）. A null UnitName leaves
                // empty full-width brackets.
                return $"{typeText}（{UnitName}）";
            }
        }
    }
}

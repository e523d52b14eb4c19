using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// One product line sent when creating or editing a delivery order. Nullable amounts and ids
    /// let the server fill or keep values that were left unset.
    /// </summary>
    public class SeDoDetlCreateOrUpdateDto
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long? BillId { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品来源Id
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 订购价
        /// </summary>
        public decimal? PayableAmount { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal? DiscountAmount { get; set; }

        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long? MinUintId { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal? MinUnitQty { get; set; }

        /// <summary>
        /// 基本单位id
        /// </summary>
        public long? BaseUnitId { get; set; }

        /// <summary>
        /// 基本单位（重量）
        /// </summary>
        public decimal? BaseUnitQty { get; set; }

        /// <summary>
        /// 基本单位（重量）
        /// </summary>
        public decimal? Weight { get; set; }

        /// <summary>
        /// 税率Id
        /// </summary>
        public long? TaxRateId { get; set; }

        /// <summary>
        /// 无税单价
        /// </summary>
        public decimal? NoTaxPrice { get; set; }

        /// <summary>
        /// 无税金额
        /// </summary>
        public decimal? NoTaxAmount { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 价格类型 Price Or Vip Price
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 是否称重商品
        /// </summary>
        public bool IsWeighted { get; set; }

        /// <summary>
        /// 外币数量
        /// </summary>
        public decimal? FCQuantity { get; set; }

        /// <summary>
        /// 外币商品
        /// </summary>
        public string FCProdName { get; set; }

        /// <summary>
        /// 外币单位
        /// </summary>
        public string FCUnitName { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单详情的id
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// Available quantity is non-nullable here, so an unset value is sent as 0.
        /// </summary>
        public decimal UsableQty { get; set; }

        /// <summary>
        /// Price approval data for this line; null when the line has none.
        /// </summary>
        public DetailPriceApproval DetailPriceApproval { get; set; }

        /// <summary>
        /// 订单扩展信息
        /// </summary>
        public SedoPurchaseOrderDto DetailExt { get; set; }

        /// <summary>
        /// Batch allocations for the line; may be null when no batches are chosen.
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
        /// 是否是赠品
        /// 用作满赠计算使用
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 是否是活动特价商品
        /// 用作满赠计算使用
        /// </summary>
        public bool IsSpecial { get; set; } = false;
        
        /// <summary>
        /// 是否选中赠品
        /// </summary>
        public bool? IsSelectedGift { get; set; }
    }
}

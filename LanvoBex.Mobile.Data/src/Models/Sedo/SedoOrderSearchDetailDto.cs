using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.PersonOrder;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Detail line of an order search result. No property carries a JSON attribute, so each name,
    /// including MinUintId and WareHouseId as written, is its JSON key, and renaming one breaks
    /// binding. ItemTypeId is the OrderItemType enum here but a long in SedoOrderDetailViewModel.
    /// Approval data arrives twice: as the flat ApprovalSrcPrice and ApprovalSrcType, and inside
    /// DetailPriceApproval. These are independent properties, and nothing here keeps them equal.
    /// Nullable quantities and prices (PurchasePrice, HistoryPrice, UsableQty, RealityQty,
    /// FCQuantity) stay null when missing. Non-nullable ones read 0, so a Price or MinUsableQty of
    /// 0 may also mean "not sent".
    /// </summary>
    public class SedoOrderSearchDetailDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 采购主订单ID
        /// </summary>
        public long BillId { get; set; }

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
        /// 仓库ID
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 物料代码
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 是否称重商品
        /// </summary>
        public bool IsWeight { get; set; }

        /// <summary>
        /// 是否称重商品显示
        /// </summary>
        public string IsWeightDesc { get; set; }

        /// <summary>
        /// 单据明细行类型
        /// </summary>
        public OrderItemType ItemTypeId { get; set; }

        /// <summary>
        /// 单据明细行类型
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 行金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUintId { get; set; }

        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 重量系数
        /// </summary>
        public decimal WgtFactor { get; set; }

        /// <summary>
        /// 税率ID
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public string TaxRateName { get; set; }

        /// <summary>
        /// 未税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 未税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 商品单位列表
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        /// <summary>
        /// 历史价格
        /// </summary>
        public decimal? HistoryPrice { get; set; }

        /// <summary>
        /// 历史单位
        /// </summary>
        public string HistoryUnitName { get; set; }

        /// <summary>
        /// 历史单位ID
        /// </summary>
        public long? HistoryUnitId { get; set; }

        /// <summary>
        /// 现存量
        /// </summary>
        public decimal? UsableQty { get; set; }

        /// <summary>
        /// 可用量
        /// </summary>
        public decimal? RealityQty { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品大图地址
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal PayableAmount { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// 配合品数量
        /// </summary>
        public decimal? FCQuantity { get; set; }
        /// <summary>
        /// 配合品名称
        /// </summary>
        public string FCProdName { get; set; }
        /// <summary>
        /// 配合品单位
        /// </summary>
        public string FCUnitName { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 订单明细引用ID
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// 数量差额
        /// </summary>
        public decimal DiffMinUnitQty { get; set; }

        /// <summary>
        /// 商品大单位/件条码
        /// </summary>
        public string ProdBarCode { get; set; }
        /// <summary>
        /// 商品备用条码(小单位/店内条码)
        /// </summary>
        public string ProdAuxBarCode { get; set; }

        /// <summary>
        /// 商品最小单位条码
        /// </summary>
        public string ProdMinBarCode { get; set; }

        /// <summary>
        /// 最小可用量（满箱时有值）
        /// </summary>
        public decimal MinUsableQty { get; set; }

        /// <summary>
        /// 价格核批价格
        /// </summary>
        public decimal ApprovalSrcPrice { get; set; }

        /// <summary>
        /// 价格核批价格类型
        /// </summary>
        public string ApprovalSrcType { get; set; }

        /// <summary>
        /// 毛利，如果特价审批中，取上次审核特价的毛利
        /// </summary>
        public decimal GrossProfit { get; set; }

        /// <summary>
        /// 价格核批明细
        /// </summary>
        public SedoOrderSearchDetailPriceApprovalDto DetailPriceApproval { get; set; }
    }
}

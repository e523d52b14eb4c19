using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Per-line record of where an approved price came from and the price before approval, with
    /// optional links to a promotion plan and its product line.
    /// </summary>
    public class DetailPriceApproval
    {
        /// <summary>
        /// Source type of the approval, kept as free text.
        /// </summary>
        public string ApprovalSrcType { get; set; }
        /// <summary>
        /// 价格审批原始单价
        /// </summary>
        public decimal? ApprovalSrcPrice { get; set; }
        /// <summary>
        /// Promotion references are nullable, so approvals not tied to a plan can leave them empty.
        /// </summary>
        public long? PromotionPlanId { get; set; }
        public long? PlanProdDetlId { get; set; }
    }

    /// <summary>
    /// Detail line as read back from the server. Unlike the create/update model, most numeric
    /// fields are non-nullable and default to 0 when missing.
    /// </summary>
    public class SeDoDetlDto
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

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
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 是否 是称重商品
        /// </summary>
        public bool ProdIsWeight { get; set; }

        /// <summary>
        /// 商品来源Id
        /// </summary>
        public long ItemTypeId { get; set; }
        /// <summary>
        /// 商品来源Name
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }
        /// <summary>
        /// 单位Name
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 金额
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
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 基本单位id
        /// </summary>
        public long BaseUnitId { get; set; }

        /// <summary>
        /// 基本单位（重量）
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 基本单位（重量）
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 税率Id
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 税率名称
        /// </summary>
        public string TaxRateName { get; set; }

        /// <summary>
        /// 无税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 无税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 价格类型 Price  or Vip Price
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 实际单价
        /// </summary>
        public decimal PayableAmount { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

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
        /// 上次订货金额
        /// </summary>
        public decimal? LastPrice { get; set; }

    }
}

using LanvoBex.Mobile.Data.Models.Sedo;
using System;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// Line item of a create or update request. Id and BillId are nullable, which allows new lines
    /// that do not yet have a database key.
    /// </summary>
    public class SaleOrderDetlCreateOrUpdateDto
    {
        /// <summary>
        /// A null value is omitted or sent as null, which distinguishes it from the non-nullable
        /// ids on other detail DTOs.
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// This is the owning order's id. A new order may not have one yet.
        /// </summary>
        public long? BillId { get; set; }

        /// <summary>
        /// 销售单据日期 注意：阿尔法用订单的ICBillDate，和商品的ICBillDate对应阿尔法 商品表对应字段：vcicBillDate  订单表对应字段 vcicBillDate 
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// This is a display name sent alongside WareHouseId and has no documentation of its own.
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 物料Id
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 物料类型ID
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 单价 含税单价 =（价格或比例>0 ? 价格或比例 :  PriceList价格) * (管理类型=折后价 ? 折扣系数 : 1)
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 数量 =ISNULL(输入数量,0)
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 金额 = #amount#=折扣金额+成交金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 成交金额 =（OD2.管理类型=8879 OR（OD2.管理类型=8880 AND CONVERT(DECIMAL(8,2),CONVERT(INT,([数量]*[单价])*[成交比例]*CONVERT(FLOAT,0.01))*CONVERT(FLOAT,100)*CONVERT(FLOAT,0.01))<[数量]*[单价]）)
        ///THEN (CONVERT(DECIMAL(8,2),CONVERT(INT,([数量]*[单价])*[成交比例]*CONVERT(FLOAT,0.01))*CONVERT(FLOAT,100)*CONVERT(FLOAT,0.01)))
        ///ELSE ((([数量]*[单价]))-(CONVERT(INT,([数量]*[单价])*[比例]*CONVERT(FLOAT,0.01)))))END
        ///比折扣金额
        /// </summary>
        public decimal? PayableAmount { get; set; }

        /// <summary>
        ///折扣金额 = [金额]-[成交金额]
        /// </summary>
        public decimal? DiscountAmount { get; set; }

        /// <summary>
        /// 订货最小单位
        /// </summary>
        public long? MinUintId { get; set; }

        /// <summary>
        /// 订货最小单位数量
        /// </summary>
        public decimal? MinUnitQty { get; set; }

        /// <summary>
        /// 订货基本单位
        /// </summary>
        public long? BaseUnitId { get; set; }

        /// <summary>
        /// 订货基本单位数量
        /// </summary>
        public decimal? BaseUnitQty { get; set; }

        /// <summary>
        /// 毛重（kg） 对于毛重NULL = 0
        /// </summary>
        public decimal? Weight { get; set; }

        /// <summary>
        /// 税率ID
        /// </summary>
        public long? TaxRateId { get; set; }

        /// <summary>
        /// 不含税单价
        /// </summary>
        public decimal? NoTaxPrice { get; set; }

        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal? NoTaxAmount { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal? GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 查询价格是否可用的第三个参数
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// Per-line promotion type, bind type and matched amount. When the value is null, the line
        /// carries no promotion detail.
        /// </summary>
        public SaleOrderDetailExt DetailExt { get; set; }

        /// <summary>
        /// 是否空中换购商品
        /// </summary>
        public bool? IsSelectedGift { get; set; }

        /// <summary>
        /// Per-line price-approval data. This class does not cross-check it against the header's
        /// PriceApprovalContent.
        /// </summary>
        public DetailPriceApproval DetailPriceApproval { get; set; }
    }
}

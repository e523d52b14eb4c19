using System;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// Detail row returned by queries. All amounts and quantities are non-nullable, so missing JSON
    /// values become 0. For example, Amount 100 and PayableAmount 90 give DiscountAmount 10.
    /// </summary>
    public class SaleOrderDetlQueryRetDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 销售单Id，FK
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 行序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 销售单据日期 注意：阿尔法用订单的ICBillDate，和商品的ICBillDate对应阿尔法 商品表对应字段：vcicBillDate  订单表对应字段 vcicBillDate 
        /// </summary>
        public DateTime? ICBillDate { get; set; }

        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WareHouseId { get; set; }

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
        public decimal Amount { get; set; }

        /// <summary>
        ///折扣金额 = [金额]-[成交金额]
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 成交金额 =（OD2.管理类型=8879 OR（OD2.管理类型=8880 AND CONVERT(DECIMAL(8,2),CONVERT(INT,([数量]*[单价])*[成交比例]*CONVERT(FLOAT,0.01))*CONVERT(FLOAT,100)*CONVERT(FLOAT,0.01))<[数量]*[单价]）)
        ///THEN (CONVERT(DECIMAL(8,2),CONVERT(INT,([数量]*[单价])*[成交比例]*CONVERT(FLOAT,0.01))*CONVERT(FLOAT,100)*CONVERT(FLOAT,0.01)))
        ///ELSE ((([数量]*[单价]))-(CONVERT(INT,([数量]*[单价])*[比例]*CONVERT(FLOAT,0.01)))))END
        ///比折扣金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 订货最小单位
        /// </summary>
        public long MinUintId { get; set; }

        /// <summary>
        /// 订货最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 订货基本单位
        /// </summary>
        public long BaseUnitId { get; set; }

        /// <summary>
        /// 订货基本单位数量
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 毛重（kg） 对于毛重NULL = 0
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 税率ID
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 不含税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 查询价格是否可用的第三个参数
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal? ProdCost { get; set; }

        /// <summary>
        /// This is the full image address. There is no relative-path field on this DTO.
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 商品最小库存量
        /// </summary>
        public decimal DiffMinUnitQty { get; set; }
    }
}

using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// One stock movement line behind a balance; quantities are whole numbers here, not decimals.
    /// </summary>
    public class ICStockBalLogAuxiliaryDto
    {
        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public long BillTypeId { get; set; }

        /// <summary>
        /// 单据小类
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 交货日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string BillStatus { get; set; }

        /// <summary>
        /// 单据状态（名称）
        /// </summary>
        public string BillStatusName { get; set; }

        /// <summary>
        /// 单据详细类型
        /// </summary>
        public long OperateSubTypeId { get; set; }

        /// <summary>
        /// 单据数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 数量转换成最小单位的值【MinUnitQty】
        /// </summary>
        public int MinUnitQty { get; set; }

        /// <summary>
        /// 更改之前的库存
        /// </summary>
        public int PreRealityQty { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// AMT 当前金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// CCS 当前成本
        /// </summary>
        public decimal CurrentCost { get; set; }

        /// <summary>
        /// CCC 当前计算成本
        /// </summary>
        public decimal CurrentCalcCost { get; set; }

        /// <summary>
        /// PAMT 当前成本
        /// </summary>
        public decimal PreCost { get; set; }

        /// <summary>
        /// AMT 当前金额
        /// </summary>
        public decimal CurrentAmount { get; set; }

        /// <summary>
        /// 库存移动类型
        /// </summary>
        public int StockMoveType { get; set; }//1.入库2.出库

        /// <summary>
        /// Any StockMoveType other than 1 is shown as outbound, including zero or unknown values.
        /// </summary>
        public string StockMoveTypeName { get { return StockMoveType == 1 ? "入库" : "出库"; } }

        /// <summary>
        /// 单据列Id
        /// </summary>
        public long DetId { get; set; }
    }
}

using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values are not contiguous, so there are gaps. Several members share the same Description
    /// text, so a description cannot be mapped back to one member.
    /// </summary>
    public enum BillTypeSubEnum
    {
        /// <summary>
        /// 正常采购订单
        /// </summary>
        [Description("正常采购")]
        NormalPurchaseByOrder = 1,
        /// <summary>
        /// 采购退货订单
        /// </summary>
        [Description("采购退货")]
        PurchaseReturnByOrder = 2,
        /// <summary>
        /// 采购赠送订单
        /// </summary>
        [Description("采购赠送")]
        PurchaseGiftByOrder = 3,
        /// <summary>
        /// 正常采购单
        /// </summary>
        [Description("正常采购")]
        NormalPurchase = 6,
        /// <summary>
        /// 采购退货单据
        /// </summary>
        [Description("采购退货")]
        PurchaseReturn = 7,
        /// <summary>
        /// 采购赠送单
        /// </summary>
        [Description("采购赠送")]
        PurchasingGifts = 8,

        /// <summary>
        /// 正常采购(报表)
        /// </summary>
        [Description("正常采购")]
        OtherNormalPurchase = 12,

        /// <summary>
        /// 采购退货(报表)
        /// </summary>
        [Description("采购退货")]
        OtherPurchaseReturn = 14,
        /// <summary>
        /// 采购赠送(报表)
        /// </summary>
        [Description("采购赠送")]
        OtherPurchasingGifts = 15,
        /// <summary>
        /// 正常销售
        /// </summary>
        [Description("正常销售")]
        SaleNormal = 17,
        /// <summary>
        /// 销售退货
        /// </summary>
        [Description("销售退货")]
        SaleReturn = 19,
        /// <summary>
        /// 销售调价调高
        /// </summary>
        [Description("销售调价调高")]
        SalePriceHigh = 22,
        /// <summary>
        /// 销售调价调低
        /// </summary>
        [Description("销售调价调低")]
        SalePriceLow = 23,

        /// <summary>
        /// 销售赠送
        /// </summary>
        [Description("销售赠送")]
        SaleGifts = 24,

        /// <summary>
        /// 正常销售单据
        /// </summary>
        [Description("正常销售")]
        SedoNormal = 25,
        /// <summary>
        /// 销售退货单据
        /// </summary>
        [Description("销售退货")]
        SedoReturn = 26,
        /// <summary>
        /// 销售调价调高单据
        /// </summary>
        [Description("销售调价调高")]
        SedoPriceHigh = 27,
        /// <summary>
        /// 销售调价调低单据
        /// </summary>
        [Description("销售调价调低")]
        SedoPriceLow = 28,

        /// <summary>
        /// 销售赠送单据
        /// </summary>
        [Description("销售赠送")]
        SedoGifts = 29,

        /// <summary>
        /// 销售赠送退货单据
        /// </summary>
        [Description("销售赠送退货")]
        SedoGiftsReturn = 30,

        /// <summary>
        /// 正常销售(报表)
        /// </summary>
        [Description("正常销售")]
        OtherSedoNormal = 36,

        /// <summary>
        /// 销售退货(报表)
        /// </summary>
        [Description("销售退货")]
        OtherSedoReturn = 37,
        /// <summary>
        /// 移库
        /// </summary>
        [Description("移库")]
        MoveStock = 38,
        /// <summary>
        /// 物料报废
        /// </summary>
        [Description("物料报废")]
        MaterialScrap = 41,
        /// <summary>
        /// 其他入库
        /// </summary>
        [Description("其他入库")]
        OtherInStock = 42,
        /// <summary>
        /// 其它出库
        /// </summary>
        [Description("其他出库")]
        OtherOutStock = 43,
        /// <summary>
        /// 库存成本调节
        /// </summary>
        [Description("库存成本调节")]
        AdjustmentCost = 44,

        /// <summary>
        /// 借调出库
        /// </summary>
        [Description("借调出库")]
        TransferOut = 45,

        /// <summary>
        /// 借调入库
        /// </summary>
        [Description("借调入库")]
        TransferIn = 46,

        /// <summary>
        /// 常规
        /// </summary>
        [Description("常规")]
        Conventional = 47,

        /// <summary>
        /// 采购执行
        /// </summary>
        [Description("采购执行")]
        PurchaseExecute = 48,

        /// <summary>
        /// 对账汇总
        /// </summary>
        [Description("对账汇总")]
        CheckBillSummary = 49,

        /// <summary>
        /// 正常采购订单事务商城
        /// </summary>
        [Description("正常采购")]
        AllotNormalPurchaseByOrder = 50,
        /// <summary>
        /// 采购退货订单
        /// </summary>
        [Description("采购退货")]
        AllotPurchaseReturnByOrder = 51,
        /// <summary>
        /// 采购赠送订单
        /// </summary>
        [Description("采购赠送")]
        AllotPurchaseGiftByOrder = 52,
        /// <summary>
        /// 正常采购单
        /// </summary>
        [Description("正常采购")]
        AllotNormalPurchase = 53,
        /// <summary>
        /// 采购退货单据
        /// </summary>
        [Description("采购退货")]
        AllotPurchaseReturn = 54,
        /// <summary>
        /// 采购赠送单
        /// </summary>
        [Description("采购赠送")]
        AllotPurchasingGifts = 55,
        /// <summary>
        /// 正常销售
        /// </summary>
        [Description("正常销售")]
        AllotSaleNormal = 56,
        /// <summary>
        /// 销售退货
        /// </summary>
        [Description("销售退货")]
        AllotSaleReturn = 57,
        /// <summary>
        /// 销售赠送
        /// </summary>
        [Description("销售赠送")]
        AllotSaleGifts = 58,
        /// <summary>
        /// 正常销售单据
        /// </summary>
        [Description("正常销售")]
        AllotSedoNormal = 59,
        /// <summary>
        /// 销售退货单据
        /// </summary>
        [Description("销售退货")]
        AllotSedoReturn = 60,
        /// <summary>
        /// 销售赠送单据
        /// </summary>
        [Description("销售赠送")]
        AllotSedoGifts = 61,
        /// <summary>
        /// 广宣品收货确认单
        /// </summary>
        [Description("广宣品收货确认单")]
        ConsumeOrder = 62,
        /// <summary>
        /// 广宣品验收入库单
        /// </summary>
        [Description("广宣品验收入库单")]
        ConsumeInStock = 63,
        /// <summary>
        /// 广宣品出库&归还单
        /// </summary>
        [Description("广宣品出库&归还单")]
        ConsumeOutStock = 64,
        /// <summary>
        /// 广宣品库存盘点单
        /// </summary>
        [Description("广宣品库存盘点单")]
        ConsumeCalculate = 65,

        /// <summary>
        ///  采购移库订单
        /// </summary>
        [Description("采购移库")]
        PurchaseMoveStockByOrder = 66

    }
}

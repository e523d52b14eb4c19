/*
 * Bill subtypes for stock movements, each with its Chinese display text in a Description
 * attribute. General and opening stock take 1 and 2; stocktake, purchase, transfer, sale and
 * write-off kinds follow.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 单据类型
    /// </summary>
    public enum MoveTypeSubEnum
    {
        [Description("常规")]
        General = 1,

        [Description("期初库存")]
        BeginningInventory = 2,

        /// <summary>
        /// Values jump from 2 to 8; no member here has a value from 3 to 7, so such a number cast
        /// in has no name.
        /// </summary>
        [Description("盘盈")]
        Surplus = 8,

        [Description("盘亏")]
        Loss = 9,

        [Description("从经销商采购")]
        FromDistributor = 10,

        [Description("库存接收")]
        StockReceive = 11,

        [Description("冲货回收")]
        ReverseRecycle = 12,

        [Description("从营销公司直供卖场回购")]
        BuyBackFromOrgOrg = 13,

        [Description("经销商间销售")]
        DistributorSale = 14,

        [Description("冲货销售")]
        ReverseSale = 15,

        [Description("经销商取消或合并")]
        DistributorCancelMerge = 16,

        [Description("报溢")]
        Overflow = 17,

        [Description("报损")]
        Breakage = 18,
    }
}

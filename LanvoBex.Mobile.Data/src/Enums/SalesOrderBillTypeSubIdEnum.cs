using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The values 17, 19, 22 and 23 are sub ids and must match exactly; they are not sequential.
    /// </summary>
    public enum SalesOrderBillTypeSubIdEnum
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常销售")]
        Normal = 17,

        /// <summary>
        /// 销售退货
        /// </summary>
        [Description("销售退货")]
        Return = 19,

        /// <summary>
        /// 直接调高单价
        /// </summary>
        [Description("销售调价调高")]
        SalePriceHigh = 22,

        /// <summary>
        /// 直接调低单价
        /// </summary>
        [Description("销售调价调低")]
        SalePriceLow = 23,
        // Names the bill screens use.
        SalesOrder = Normal,
        ReturnOrder = Return,
        // Names the sale and purchase screens use.
        ReturnCp = Return,
        FB = Return,
        REQUEST_DELIVER_RETURN_SELL = Return,
    }
}

using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The member names are bill codes and the values run 0 to 4, so BT101 is the default.
    /// </summary>
    public enum SaleOrderBillTypeEnum
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常销售")]
        BT101 = 0,

        /// <summary>
        /// 销售退货
        /// </summary>
        [Description("销售退货")]
        BT102 = 1,

        /// <summary>
        /// 直接调高单价
        /// </summary>
        [Description("销售调价调高")]
        BT111 = 2,

        /// <summary>
        /// 直接调低单价
        /// </summary>
        [Description("销售调价调低")]
        BT112 = 3,

        /// <summary>
        /// 赠送sku
        /// </summary>
        [Description("销售赠送")]
        BT113 = 4,
    }
}

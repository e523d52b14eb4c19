using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// This matches SaleOrderBillTypeEnum from BT101 to BT113 and adds BT114 = 5, so shared values
    /// must change together.
    /// </summary>
    public enum SedoOrderBillTypeEnum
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

        /// <summary>
        /// 满送退货
        /// </summary>
        [Description("销售赠送退货")]
        BT114 = 5
    }
}

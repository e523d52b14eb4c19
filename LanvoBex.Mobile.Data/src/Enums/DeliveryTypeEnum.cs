/*
 * Delivery methods numbered 1 to 7, each with its Chinese display text in a Description attribute.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 送货方式
    /// </summary>
    public enum DeliveryTypeEnum
    {
        [Description("送货")]
        DG = 1,

        [Description("第三方物流")]
        TPL = 2,

        [Description("自提")]
        ZNA = 3,

        [Description("其他")]
        NA = 4,

        [Description("车销")]
        CAR = 5,

        [Description("铺市")]
        EC = 6,

        /// <summary>
        /// DD, with value 7, is the direct-shipment method.
        /// </summary>
        [Description("直运")]
        DD = 7,
    }
}

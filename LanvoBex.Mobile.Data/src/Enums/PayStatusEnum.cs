/*
 * Payment states. Values 0 through 3 all show the same 待付款 text, and only AllPayed shows 已付款.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 付款状态
    /// </summary>
    public enum PayStatusEnum
    {
        [Description("待付款")]
        Unknown = 0,

        [Description("待付款")]
        WaitPay = 1,

        [Description("待付款")]
        Processing = 2,

        [Description("待付款")]
        PartialPayed = 3,

        [Description("已付款")]
        AllPayed = 4,
        // Names the bill screens use.
        Settled = AllPayed,
        Approving = Processing,
        /// <summary>
        /// Reject, with value 5, has no Description attribute.
        /// </summary>
        Reject = 5,
    }
}

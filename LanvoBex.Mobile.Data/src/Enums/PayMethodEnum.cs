/*
 * Payment methods: online payment is 1 and cash on delivery is 2.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayMethodEnum
    {
        [Description("货到付款")]
        COD = 2,

        [Description("线上支付")]
        OnlinePayment = 1
    }
}

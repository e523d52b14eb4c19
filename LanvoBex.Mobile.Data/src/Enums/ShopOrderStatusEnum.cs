using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 商城订单状态
    /// </summary>
    public enum ShopOrderStatusEnum
    {
        /// <summary>
        /// Unkown = 0 has an empty description, and the implicit members count up from WaitingPay =
        /// 2, so WaitingSend is 3 through Completed 5.
        /// </summary>
        [Description("")]
        Unkown = 0,
        /// <summary>
        /// 已取消
        /// </summary>
        [Description("已取消")]
        Cancel = 1,

        /// <summary>
        /// 待付款
        /// </summary>
        [Description("待付款")]
        WaitingPay = 2,

        /// <summary>
        /// 待发货
        /// </summary>
        [Description("待发货")]
        WaitingSend,

        /// <summary>
        /// 待收货
        /// </summary>
        [Description("待收货")]
        WaitingReceive,

        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        Completed,

        //退款售后（退货退款、仅退款）
        AfterSalesOrRefund = 99,
        //取消中
        [Description("取消中")]
        Canceling
    }
}

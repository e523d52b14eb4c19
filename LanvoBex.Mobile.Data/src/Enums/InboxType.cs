namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is NewOrder, so an unset inbox type reads as a new order.
    /// </summary>
    public enum InboxType
    {
        /// <summary>
        /// 新订单提醒
        /// </summary>
        NewOrder = 0,

        /// <summary>
        /// 退单提醒
        /// </summary>
        CancelOrder = 1
    }
}

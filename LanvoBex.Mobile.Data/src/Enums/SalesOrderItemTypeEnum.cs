namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Bill = 12 and Gift = 13 are the same as in OrderItemType.
    /// </summary>
    public enum SalesOrderItemTypeEnum
    {
        /// <summary>
        /// 正常
        /// </summary>
        Bill = 12,

        /// <summary>
        /// 赠品
        /// </summary>
        Gift = 13
    }
}

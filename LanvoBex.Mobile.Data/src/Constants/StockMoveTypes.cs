namespace LanvoBex.Mobile.Data.Constants
{
    /// <summary>
    /// Lower-case values; comparisons with these are case-sensitive.
    /// </summary>
    public class StockMoveTypes
    {
        /// <summary>
        /// 正常订单
        /// </summary>
        public const string Normal = "normal";

        /// <summary>
        /// 退货订单
        /// </summary>
        public const string Return = "return";
    }
}

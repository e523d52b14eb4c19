namespace LanvoBex.Mobile.Common.Seedwork
{
    /// <summary>
    /// 数字货币常量
    /// </summary>
    public class CurrencySymbol
    {
        /// <summary>
        /// 人民币
        /// </summary>
        public const string Yuan = "¥";

        /// <summary>
        /// 美元
        /// </summary>
        public const string Dollar = "$";

        /// <summary>
        /// 欧元
        /// </summary>
        public const string Euro = "€";

        /// <summary>
        /// 英镑
        /// </summary>
        public const string GBP = "£";
    }
}

/*
 * Defines the three price type keys as string constants, each equal to its member name.
 */
namespace LanvoBex.Mobile.Stores.Common
{
    partial class PriceTypeConst
    {
        public const string History = "History";
        public const string PriceSet = "PriceSet";
        /// <summary>
        /// 销售提单过来的数据
        /// </summary>
        public const string Order = "Order";
    }
}

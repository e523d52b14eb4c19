/*
 * Holds extra amounts and a remark for a bill. BillConfig keeps one in its Extra property, and its
 * copy constructor shares the same instance.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class Extra
    {
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal Discounts { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal DeliveryCost { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string BillRemark { get; set; }

        /// <summary>
        /// 优惠描述
        /// </summary>
        public string DiscountsDesc { get; set; }

        /// <summary>
        /// 代收金额
        /// </summary>
        public decimal CollectionAmount { get; set; }
    }
}

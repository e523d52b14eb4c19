/*
 * Links a customer id to a product line name and that line's integer label value.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class ProductLineLabel
    {
        public long CustId { get; set; }
        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ExtProdlineName { get; set; }

        /// <summary>
        /// 产品线标签
        /// </summary>
        public int ProdlineLable { get; set; }
    }
}

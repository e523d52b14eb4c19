using LanvoBex.Mobile.Data.Request.Product;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 产品列表查询
    /// </summary>
    public class ProductQueryDto: ProductQueryCondition
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }
    }
}

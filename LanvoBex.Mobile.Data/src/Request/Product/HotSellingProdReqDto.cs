using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    /// <summary>
    /// 获取热销产品的请求对象
    /// </summary>
    public class HotSellingProdReqDto
    {
        /// <summary>
        /// 客户id
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 产品id集合
        /// </summary>
        public List<long> ProductIds { get; set; }
    }
}

using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ProductPriceApplyCondition
    {
        /// <summary>
        /// 单号
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public List<long> ProdIds { get; set; }
    }
}

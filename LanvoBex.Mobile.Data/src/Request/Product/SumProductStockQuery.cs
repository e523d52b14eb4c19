using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class SumProductStockQuery
    {
        /// <summary>
        /// 仓库呢
        /// </summary>
        public List<long> WarehouseIds { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public List<long> ProdCategoryIds { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public List<long> ProdBrandIds { get; set; }

    }
}

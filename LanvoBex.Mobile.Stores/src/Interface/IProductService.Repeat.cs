using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.QueryDto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Product and product-line queries.
    /// </summary>
    public interface IProductService : IBaseService<long, ProductEntity>
    {
        /// <summary>
        /// Returns line rows for the condition.
        /// </summary>
        Task<List<ProductExtLineRetDto>> GetProductLinesAsync(ProductLineQueryCondition condition);

        /// <summary>
        /// 查询产品系列
        /// </summary>
        /// <param name="pagedCondition">查询条件</param>
        /// <returns>产品列表</returns>
        Task<List<ProductEntity>> GetMobileProductLineListAsync(ProductPagedQueryDto pagedCondition);
    }
}

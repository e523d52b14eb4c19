/*
 * Adds product-line queries to the generic long-keyed ProductEntity store.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    public partial interface IProductService : IBaseService<long, ProductEntity>
    {
        /// <summary>
        /// Returns ProductExtLineRetDto results rather than entities.
        /// </summary>
        Task<List<ProductExtLineRetDto>> GetProductLinesAsync(ProductLineQueryCondition condition);

        /// <summary>
        /// Returns entities, filtered by a paged query DTO.
        /// </summary>
        Task<List<ProductEntity>> GetMobileProductLineListAsync(ProductPagedQueryDto pagedCondition);
    }
}

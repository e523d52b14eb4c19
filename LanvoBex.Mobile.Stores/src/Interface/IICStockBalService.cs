using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Stock is looked up by distributor, company and warehouse; the product id list is optional
    /// and defaults to null.
    /// </summary>
    public partial interface IICStockBalService : IBaseService<long, ICStockBalEntity>
    {
        /// <summary>
        /// 获取产品库存
        /// </summary>
        /// <param name="distributorId">经销商</param>
        /// <param name="warehouseId">仓库</param>
        /// <returns></returns>
        Task<List<ICStockBalEntity>> GetProductStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds = null);
    }
}

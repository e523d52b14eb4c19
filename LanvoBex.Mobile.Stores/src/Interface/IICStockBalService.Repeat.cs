using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Stock balance lookups.
    /// </summary>
    public interface IICStockBalService : IBaseService<long, ICStockBalEntity>
    {
        /// <summary>
        ///  产品库存查询
        /// </summary>
        /// <param name="distributorId">经销商Id（数据权限，产品来源的公司，非库存所有公司）</param>
        /// <param name="companyId">库存公司Id</param>
        /// <param name="warehouseId">仓库Id</param>
        /// <param name="productIds">库存产品</param>
        /// <returns></returns>
        Task<List<ICStockBalEntity>> GetProductStockAsync(long distributorId, long companyId, long warehouseId,
            List<long> productIds = null);
    }
}

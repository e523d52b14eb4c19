/*
 * Reads stock balance rows inside a database transaction and returns those with positive usable
 * quantity for one distributor, company and warehouse. When product ids are given, `GetEntities`
 * receives the id list and a delegate that adds a product-id filter on top of the shared condition
 * for the keys it passes in.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 库存余额服务
    /// </summary>
    public partial class ICStockBalService : BaseService<long, ICStockBalEntity>, IICStockBalService
    {
        /// <summary>
        /// 默认主键
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { nameof(ICStockBalEntity.CompanyId), nameof(ICStockBalEntity.DistributorId), nameof(ICStockBalEntity.DistributorContractId),
            nameof(ICStockBalEntity.WarehouseId), nameof(ICStockBalEntity.ProdId) };

        /// <summary>
        /// 获取产品当前库存
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <param name="productIds"></param>
        public async Task<List<ICStockBalEntity>> GetProductStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds = null)
        {
            // Captured by the callback and reassigned there, so whatever the transaction produced
            // is what the method returns.
            var result = new List<ICStockBalEntity>();
            await DbContext.RunInTransactionAsync(conn =>
            {
                //查询条件
                var expression = (Expression<Func<ICStockBalEntity, bool>>)(r => r.DistributorId == distributorId && r.CompanyId == companyId
                && r.WarehouseId == warehouseId && r.UsableQty > 0);
                // Only null means every product; an empty list is not treated as null and takes
                // the keyed branch.
                if (productIds == null)
                {
                    result = conn.GetEntities(new Func<TableQuery<ICStockBalEntity>, TableQuery<ICStockBalEntity>>(r =>
                    {
                        return r.Where(expression);
                    }));
                }
                else
                {
                    // The list goes to `GetEntities`, which calls the delegate with its own key
                    // list as `pageKeys`.
                    result = conn.GetEntities(productIds, new Func<TableQuery<ICStockBalEntity>, List<long>, TableQuery<ICStockBalEntity>>((query, pageKeys) =>
                    {
                        query = query.Where(expression);
                        // Added on top of the shared condition, so a row must pass both filters.
                        query = query.Where(r => pageKeys.Contains(r.ProdId));
                        return query;
                    }), null, 3);
                }
            });
            return result;
        }
    }
}

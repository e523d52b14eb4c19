/*
 * Translates an id assigned on the device into the id stored on the same row, for a fixed set of
 * offline modules. Each public method picks an entity table from the module, finds the row whose
 * LocalId equals the given id, and returns that row's Id. When the module has no case or no row
 * matches, the caller's id comes back unchanged, so any id can be passed through without checking
 * first. The async path reads through the shared context, while the sync path uses a connection
 * the caller supplies.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 本地Id与服务器端Id的关系服务
    /// </summary>
    public class IdAppService
    {

        /// <summary>
        /// Database context used only by the async lookup; the synchronous overloads read through
        /// the connection passed to them instead.
        /// </summary>
        private readonly ORM.DbContextBase _context;
        public IdAppService(ORM.DbContextBase context)
        {
            _context = context;
        }
        /// <summary>
        /// 根据本地id获取对应的服务器端id信息
        /// </summary>
        private async Task<long?> GetPkId<TEntity>(long localId) where TEntity : Entity.BaseEntity<long>, new()
        {
            // Built as an expression tree so the LocalId filter can be passed to the SQLite query
            // layer; if several rows share a LocalId, the first one returned wins.
            Expression<Func<TEntity, bool>> conditon = (r) => r.LocalId == localId;
            var entity = await _context.Table<TEntity>().FirstOrDefaultAsync(conditon);
            // Null when no row matches, which the callers read as "keep the old id".
            return entity?.Id;
        }
        /// <summary>
        /// 根据本地id获取对应的服务器端id信息
        /// </summary>
        private long? GetPkId<TEntity>(SQLiteConnection conn, long localId) where TEntity : Entity.BaseEntity<long>, new()
        {
            Expression<Func<TEntity, bool>> conditon = (r) => r.LocalId == localId;
            var entity = conn.GetEntity<TEntity>(conditon);
            return entity?.Id;
        }

        /// <summary>
        /// 获取最新的id
        /// </summary>
        /// <param name="oldId">原id</param>
        /// <param name="offlineModule">离线模型</param>
        /// <returns>返回最新的id</returns>
        public async Task<long> GetLatestIdAsync(long oldId, OfflineModule offlineModule, CancellationToken cancellationToken = default)
        {
            long? latestId = null;
            switch (offlineModule)
            {
                case OfflineModule.Customer:
                    latestId = await GetPkId<Entity.CustomerEntity>(oldId);
                    break;
                case OfflineModule.SedoOrder:
                    latestId = await GetPkId<Entity.SedoOrderEntity>(oldId);
                    break;
                case OfflineModule.SaleOrder:
                    latestId = await GetPkId<Entity.SaleOrderEntity>(oldId);
                    break;
                case OfflineModule.Visit:
                    latestId = await GetPkId<Entity.VisitEntity>(oldId);
                    break;
                case OfflineModule.ActivityCheck:
                    latestId = await GetPkId<Entity.ActivityCheckEntity>(oldId);
                    break;
                default:
                    break;
            }
            // Example: oldId 5 with a Customer row whose LocalId is 5 and Id is 1200 gives 1200;
            // with no such row, or a module outside the five cases, it gives 5.
            return latestId ?? oldId;
        }
        /// <summary>
        /// 获取最新的id
        /// </summary>
        public long GetLatestId(SQLiteConnection conn, long oldId, OfflineModule offlineModule)
        {
            long? latestId = null;
            switch (offlineModule)
            {
                case OfflineModule.Customer:
                    latestId = GetPkId<Entity.CustomerEntity>(conn, oldId);
                    break;
                case OfflineModule.SedoOrder:
                    latestId = GetPkId<Entity.SedoOrderEntity>(conn, oldId);
                    break;
                case OfflineModule.SaleOrder:
                    latestId = GetPkId<Entity.SaleOrderEntity>(conn, oldId);
                    break;
                case OfflineModule.Visit:
                    latestId = GetPkId<Entity.VisitEntity>(conn, oldId);
                    break;
                case OfflineModule.ActivityCheck:
                    latestId = GetPkId<Entity.ActivityCheckEntity>(conn, oldId);
                    break;
                default:
                    break;
            }
            // Same fallback as the async method, so both paths give the same answer for the same
            // data.
            return latestId ?? oldId;
        }

    }
}

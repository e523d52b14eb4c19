using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Id服务
    /// </summary>
    public class IdService: IIdService
    {
        /// <summary>
        /// Shared by both overloads, so the async and connection-bound paths resolve IDs through
        /// the same store-side logic.
        /// </summary>
        private readonly IdAppService idAppService;

        public IdService()
        {
            // Binds to the default store's context at construction; the cast requires that context
            // to be a DbContextBase, otherwise construction throws.
            idAppService = new IdAppService((DbContextBase)StoreRoom.Default.DbContext);
        }
        /// <summary>
        /// Ids the async.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="oldId">Old identifier.</param>
        /// <param name="offlineModule">Offline module.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public Task<long> GetLatestIdAsync(long oldId, OfflineModule offlineModule, CancellationToken cancellationToken = default)
        {
            // Pure delegation; the ID mapping for an offline record is decided entirely by the app
            // service.
            return idAppService.GetLatestIdAsync(oldId, offlineModule, cancellationToken);
        }

        /// <summary>
        /// Gets the latest identifier.
        /// </summary>
        /// <returns>The latest identifier.</returns>
        /// <param name="conn">Conn.</param>
        /// <param name="oldId">Old identifier.</param>
        /// <param name="offlineModule">Offline module.</param>
        public long GetLatestId(SQLiteConnection conn, long oldId, OfflineModule offlineModule)
        {
            // Runs on the caller's connection, so it can share a transaction the caller already
            // holds open on it.
            return idAppService.GetLatestId(conn, oldId, offlineModule);
        }
    }
}

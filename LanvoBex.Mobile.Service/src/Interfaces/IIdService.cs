using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using SQLite;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Maps an offline id of a given module to its latest id. Two forms are offered: an async one,
    /// and a synchronous one that runs on a SQLite connection the caller already holds, so a caller
    /// working inside its own connection can use that connection directly.
    /// </summary>
    public interface IIdService
    {
        /// <summary>
        /// Get latest module id.
        /// </summary>
        /// <param name="oldId">Offline id.</param>
        /// <param name="offlineModule">Offline module type.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<long> GetLatestIdAsync(long oldId, OfflineModule offlineModule, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get latest module id.
        /// </summary>
        /// <param name="conn">Sqlite connection.</param>
        /// <param name="oldId">Offline id.</param>
        /// <param name="offlineModule">Offline module type.</param>
        long GetLatestId(SQLiteConnection conn, long oldId, OfflineModule offlineModule);
    }
}

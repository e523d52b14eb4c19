/*
 * Serves SSO user rows keyed by long. GetAuditUsersAsync builds its filter inside the query
 * callback handed to the base GetEntitiesAsync. When the load is not full, Init empties the table
 * before delegating to the base initialisation.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SsoUserService : BaseService<long, SsoUserEntity>
    {
        public SsoUserService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }


        public async Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default)
        {
            var result = await GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid);
                // WhereIf adds the name filter only for a non-empty searchText; null or empty
                // returns every valid user.
                query = query.WhereIf(!string.IsNullOrEmpty(searchText), r => r.Name.Contains(searchText));
                return query;
            });

            // The token is checked only after the query finishes, since it is not passed into
            // GetEntitiesAsync.
            cancellationToken.ThrowIfCancellationRequested();

            return result;
        }

        public override List<SsoUserEntity> Init(SQLiteConnection connection, List<SsoUserEntity> items, object queryParamater, bool isFull, CancellationToken cancellationToken = default)
        {
            if (!isFull)
            {
                connection.DeleteAll<SsoUserEntity>(true);
            }

            return base.Init(connection, items, queryParamater, isFull, cancellationToken);
        }

    }
}

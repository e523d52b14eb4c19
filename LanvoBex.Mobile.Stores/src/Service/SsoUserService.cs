/*
 * Keeps SsoUserEntity rows through long-keyed BaseService and empties the table before a non-full
 * Init load. GetAuditUsersAsync builds a query for GetEntitiesAsync that keeps valid users and
 * adds an optional name-substring filter.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SsoUserService : BaseService<long, SsoUserEntity>
    {
        public SsoUserService(DbContextBase dbContextBase) : base(dbContextBase) { }

        public override List<SsoUserEntity> Init(SQLiteConnection connection, List<SsoUserEntity> items, object queryParamater, bool isFull, CancellationToken cancellationToken = default)
        {
            if (isFull == false)
            {
                // With isFull false, every SsoUserEntity row is deleted first, so none of the
                // earlier rows remain when base.Init runs.
                connection.DeleteAll<SsoUserEntity>(true);
            }

            return base.Init(connection, items, queryParamater, isFull, cancellationToken);
        }

        public async Task<List<SsoUserEntity>> GetAuditUsersAsync( string searchText,  CancellationToken cancellationToken = default)
        {
            List<SsoUserEntity> result = await GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid);

                // A null or empty searchText skips this filter, so "" returns every valid user,
                // while "ab" keeps only names containing "ab".
                query = query.WhereIf(string.IsNullOrEmpty(searchText) == false, r => r.Name.Contains(searchText));

                return query;
            });

            // The token is checked only after the query finishes, so a cancelled call throws
            // OperationCanceledException instead of returning the fetched list.
            cancellationToken.ThrowIfCancellationRequested();

            return result;
        }        
    }
}

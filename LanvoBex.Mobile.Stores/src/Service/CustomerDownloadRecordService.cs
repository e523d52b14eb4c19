/*
 * Keeps download records keyed by OrgId and RegionFullPath in the customer_download_record table
 * and moves them between download states. Writes go through InsertOrReplace, which looks up an
 * existing row by those keys, reuses its Id and stored names, fills missing names from OrgEntity
 * and RegionEntity, and then writes. The async overloads wrap that in a transaction. Batch calls
 * cancel or reset states, bulk SQL resets or deletes every row, and IsConflictDownloadingAsync
 * builds raw SQL to find records outside a given region or org.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Interface.Local;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerDownloadRecordService : BaseService<long, CustomerDownloadRecordEntity>,
        ICustomerDownloadRecordService
    {
        public CustomerDownloadRecordService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        public CustomerDownloadRecordEntity QueryBy(SQLiteConnection connection, long? orgId = default, string fullPath = default)
        {
            // Returns null when neither key is usable, meaning orgId is null or not positive and
            // fullPath is null or empty. Each usable key adds an equality filter: orgId 5 with no
            // path matches on OrgId alone, while both given must match together.
            if ((orgId == default || orgId <= 0) && string.IsNullOrEmpty(fullPath))
            {
                return default;
            }

            return connection.GetEntity<CustomerDownloadRecordEntity>(query => query
                .WhereIf(orgId > 0, (entity) => entity.OrgId == orgId)
                .WhereIf(!string.IsNullOrEmpty(fullPath), (entity) => entity.RegionFullPath == fullPath));
        }

        public Task<CustomerDownloadRecordEntity> QueryByAsync(long? orgId = default, string fullPath = default)
        {
            // Follows the same rules as QueryBy, but runs through the base GetEntityAsync instead
            // of a caller's connection. The null result is wrapped in a completed task.
            if ((orgId == default || orgId <= 0) && string.IsNullOrEmpty(fullPath))
            {
                return Task.FromResult<CustomerDownloadRecordEntity>(null);
            }

            return GetEntityAsync(query => query
                .WhereIf(orgId > 0, (entity) => entity.OrgId == orgId)
                .WhereIf(!string.IsNullOrEmpty(fullPath), (entity) => entity.RegionFullPath == fullPath));

        }

        /// <summary>
        /// A null or empty state array returns every record; otherwise only records whose DState is
        /// in checkState are returned. Results are ordered newest CreateTime first and projected to
        /// CustomerDownloadRecordDto.
        /// </summary>
        public Task<List<CustomerDownloadRecordDto>> GetDownloadRecordListAsync(params DownloadState[] checkState)
        {
            return this.GetEntitiesAsync<CustomerDownloadRecordDto>(query =>
            {
                var newQuery = query;

                if (checkState?.Length > 0)
                {
                    newQuery = newQuery.Where(entity => checkState.Contains(entity.DState));
                }

                return newQuery.OrderByDescending(entity => entity.CreateTime);
            });
        }

        public Task<List<CustomerDownloadRecordEntity>> GetDownloadRecordEntitiesListAsync(params DownloadState[] checkState)
        {
            return this.GetEntitiesAsync<CustomerDownloadRecordEntity>(query =>
            {
                var newQuery = query;

                if (checkState?.Length > 0)
                {
                    newQuery = newQuery.Where(entity => checkState.Contains(entity.DState));
                }

                return newQuery.OrderByDescending(entity => entity.CreateTime);
            });
        }

        public async Task BatchCancelAsync(List<CustomerDownloadRecordEntity> entities)
        {
            // A null or empty list returns before any transaction is opened.
            if (entities == null || entities.Count == 0)
            {
                return;
            }

            // All writes share one transaction. Waiting or Downloading becomes Canceled and Paused
            // becomes Idle. Records in any other state are neither changed nor written, and the
            // passed entities are modified in place.
            await this.DbContext.RunInTransactionAsync(conn =>
            {
                foreach (var entity in entities)
                {
                    if (entity.DState == DownloadState.Waiting || entity.DState == DownloadState.Downloading)
                    {
                        entity.DState = DownloadState.Canceled;

                        this.InsertOrReplace(conn, entity);
                    }
                    else if (entity.DState == DownloadState.Paused)
                    {
                        entity.DState = DownloadState.Idle;
                        this.InsertOrReplace(conn, entity);
                    }
                }

            });
        }

        public Task<int> UpdateAllRecordToIdleAsync()
        {
            // The table name is written literally and must stay in step with the entity mapping.
            // Every row is set to Idle with counts and progress at zero. Unlike ResetToIdle,
            // StandardOffsetId and FbCustomerOffsetId are left as stored. The task yields the
            // number of rows changed.
            string updateSql =
                $"update customer_download_record set DState = ?,DownloadCount = ?,CurrentProgress = ?,TotalCount = ?";

            return this.DbContext.ExecuteAsync(updateSql, DownloadState.Idle, 0, 0, 0);
        }

        public Task<int> DeleteRecordAsync()
        {
            // The condition where true matches every row, so the whole table is emptied.
            string deleteSql =
                $"delete from customer_download_record where true";

            return this.DbContext.ExecuteAsync(deleteSql);
        }

        /// <summary>
        /// Clears progress, counts and both offset ids on the passed entity, then saves it through
        /// the transactional InsertOrReplaceAsync override.
        /// </summary>
        public Task ResetToIdleAsync(CustomerDownloadRecordEntity entity)
        {
            entity.CurrentProgress = 0;
            entity.DState = DownloadState.Idle;
            entity.DownloadCount = 0;
            entity.TotalCount = 0;
            entity.StandardOffsetId = null;
            entity.FbCustomerOffsetId = null;

            entity.StandardOffsetId = null;

            return this.InsertOrReplaceAsync(entity);
        }

        /// <summary>
        /// Performs the same reset as ResetToIdleAsync, but writes on the caller's connection with
        /// no transaction of its own.
        /// </summary>
        public void ResetToIdle(SQLiteConnection connection, CustomerDownloadRecordEntity entity)
        {
            entity.CurrentProgress = 0;
            entity.DState = DownloadState.Idle;
            entity.DownloadCount = 0;
            entity.TotalCount = 0;
            entity.StandardOffsetId = null;
            entity.FbCustomerOffsetId = null;

            entity.StandardOffsetId = null;

            this.InsertOrReplace(connection, entity);
        }

        public void InsertOrReplace(SQLiteConnection connection, CustomerDownloadRecordEntity entity)
        {
            // The lookup uses the record's own keys. When neither OrgId nor RegionFullPath is
            // usable, QueryBy returns null and the record is written as new.
            var oldEntity = QueryBy(connection, entity.OrgId, entity.RegionFullPath);
            if (oldEntity != null)
            {
                // Taking the stored Id makes the insert-or-replace overwrite that row instead of
                // adding a second one. Non-empty stored names win over the incoming ones.
                entity.Id = oldEntity.Id;
                if (!string.IsNullOrEmpty(oldEntity.OrgName))
                {
                    entity.OrgName = oldEntity.OrgName;
                }
                if (!string.IsNullOrEmpty(oldEntity.RegionFullName))
                {
                    entity.RegionFullName = oldEntity.RegionFullName;
                }

                if (!string.IsNullOrEmpty(oldEntity.RegionName))
                {
                    entity.RegionName = oldEntity.RegionName;
                }
            }

            // An org name still missing after the merge is read from OrgEntity; an org that is not
            // found leaves OrgName null.
            if (entity.OrgId > 0 && string.IsNullOrEmpty(entity.OrgName))
            {
                var orgEntity = connection.Find<OrgEntity>(e => e.Id == entity.OrgId);
                entity.OrgName = orgEntity?.Name;
            }

            // RegionName is filled only together with RegionFullName, and only when RegionFullName
            // is empty. Both come from the RegionEntity whose FullPath equals RegionFullPath, or
            // are null if there is none.
            if (!string.IsNullOrEmpty(entity.RegionFullPath) && string.IsNullOrEmpty(entity.RegionFullName))
            {
                var regionEntity = connection.Find<RegionEntity>(r => r.FullPath == entity.RegionFullPath);
                entity.RegionFullName = regionEntity?.FullName;
                entity.RegionName = regionEntity?.Name;
            }

            connection.InsertOrReplace(entity.EnsureAndGenerateId());
        }

        public override Task InsertOrReplaceAsync(CustomerDownloadRecordEntity entity)
        {
            // Runs the lookup and the write in one transaction on the same connection.
            return this.DbContext.RunInTransactionAsync(conn =>
            {
                this.InsertOrReplace(conn, entity);
            });
        }

        public async Task<List<CustomerDownloadRecordEntity>> IsConflictDownloadingAsync(string regionFullPath, long orgId, params DownloadState[] checkState)
        {
            List<CustomerDownloadRecordEntity> result = new List<CustomerDownloadRecordEntity>();
            await this.DbContext.RunInTransactionAsync(conn =>
            {
                StringBuilder queryBuilder =
                    new StringBuilder("select record.* from customer_download_record as record where");

                //check state params
                List<object> queryParams = new List<object>();

                // Each state adds a ? placeholder and its value. An opening parenthesis groups the
                // region and org conditions that follow and is closed below; for two states this
                // gives record.DState in (?,?) and ( ... ).
                if (checkState != null &&
                    checkState.Length > 0)
                {
                    queryParams.AddRange(checkState.Cast<object>());

                    queryBuilder.Append(
                        " record.DState in (" +
                        string.Join(",", checkState.Select(s => "?")) +
                        ") and (");
                }
                //fullPath params
                if (!string.IsNullOrEmpty(regionFullPath))
                {
                    // Only the first two path segments are kept, so A/B/C becomes A/B and is bound
                    // as the pattern A/B%. A record matches when its RegionFullPath is null or
                    // does not start with that prefix.
                    var regionArr = regionFullPath.Split("/");
                    if(regionArr.Length >2)
                    {
                        regionArr = regionArr.Take(2).ToArray();
                    }
                    var query2Path = string.Join("/", regionArr);

                    queryParams.Add(query2Path + "%");

                    queryBuilder.Append(
                        $" record.RegionFullPath is null or record.RegionFullPath not like ?");
                }

                //orgId
                if (orgId > 0)
                {
                    // The or joins this condition to the region one only when a region was given.
                    // A record matches when its OrgId is 0 or differs from orgId.
                    queryBuilder
                        .Append(!string.IsNullOrEmpty(regionFullPath) ? " or" : "")
                        .Append($" record.OrgId = 0 or record.OrgId != ?");
                }

                if (checkState != null &&
                    checkState.Length > 0)
                {
                    queryBuilder.Append(")");
                }

                // orgId is bound last, after the state values and the path pattern, following the
                // placeholder order in the SQL.
                queryParams.Add(orgId);

                //result
                result.AddRange(conn.Query<CustomerDownloadRecordEntity>(queryBuilder.ToString(),
                        queryParams.ToArray()));

            });

            return result;
        }
    }
}

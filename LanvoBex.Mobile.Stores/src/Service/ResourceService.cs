/*
 * Records resource files in a local SQLite table and tracks their upload progress. Inserts run in
 * one transaction and skip names already stored. Pending uploads are rows in the Added state.
 * Results come back either as a batch keyed by Id or as one status keyed by name, and each marks
 * the row unchanged on success or records the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ResourceService : BaseService<long, ResourceEntity>
    {

        public ResourceService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

        public async Task InsertAsync(string name, string path, string module, string description, string source)
        {
            await InsertAsync(new ResourceDto { Name = name, Path = path, Module = module, Desc = description, Source = source });
        }

        public async Task InsertAsync(ResourceDto resource)
        {
            await InsertAsync(new[] { resource });
        }

        /// <summary>
        /// Matches on Name alone; true when at least one row has that name.
        /// </summary>
        public async Task<bool> Exits(string name, string path)
        {
            var count = await CountAsync(query => query.Where(entity => entity.Name == name));
            return count > 0;
        }

        /// <summary>
        /// All inserts share one transaction, and a resource is created only when no row with its
        /// Name exists yet.
        /// </summary>
        public async Task InsertAsync(IEnumerable<ResourceDto> resources)
        {
            try
            {
                await DbContext.RunInTransactionAsync(conn =>
                {
                    foreach (var resource in resources)
                    {
                        var c = conn.Count<ResourceEntity>(query => query.Where(entity => entity.Name == resource.Name));
                        if (c <= 0)
                        {
                            // The DTO's Module goes into the entity's Type column, and RetryCount
                            // starts at zero.
                            conn.Create(new ResourceEntity
                            {
                                RetryCount = 0,
                                Path = resource.Path,
                                Name = resource.Name,
                                Desc = resource.Desc,
                                Type = resource.Module,
                                Source = resource.Source,
                            });
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        public async Task ResourceResultAsync(List<ResourceResultDto> sources)
        {
            var keys = sources.Select(r => r.Id).ToList();
            // ToDictionary throws if two results share an Id, before any row is touched.
            var sourceDict = sources.ToDictionary(r => r.Id);
            await SuccessStateAsync(keys, (conn, source) =>
            {
                // Entities with no matching result are left as they are.
                if (!sourceDict.ContainsKey(source.Id)) return;
                var uploadInfo = sourceDict[source.Id];
                if (uploadInfo.Success)
                {
                    source.SetLocalUnchangedState();
                }
                else
                {
                    source.SetLocalUploadFailed(uploadInfo.ErrorMsg);
                    // Each failed batch result adds one, so a row at 2 retries moves to 3.
                    source.RetryCount += 1;
                }

                conn.Update(source);
            });
        }

        public async Task<int> GetUploadResourceCountAsync()
        {
            return await GetStateCountAsync(EntityState.Added);
        }

        public async Task<List<ResourceUploadDto>> GetUploadResourceAsync()
        {
            // Fewest retries first, then oldest: a row with 0 retries created later still comes
            // before one with 1 retry created earlier.
            var uploadSources = await GetStateEntitiesAsync(EntityState.Added, null, query => query.OrderBy(entity => entity.RetryCount).ThenBy(entity => entity.CreateTime));
            return uploadSources.Select(r => new ResourceUploadDto { Id = r.Id, ErrorMsg = r.ErrorMsg, Path = r.Path, Name = r.Name }).ToList();
        }


        /// <summary>
        /// Unlike the batch path, failure sets RetryCount to retryAttempt instead of incrementing
        /// it, and state replaces the entity state only when supplied; an unknown name does
        /// nothing.
        /// </summary>
        public async Task SetUploadStatusAsync(string key, Boolean success, string error = null, int retryAttempt = 0, EntityState? state = null)
        {
            await DbContext.RunInTransactionAsync(conn =>
            {
                var entity = conn.GetEntity<ResourceEntity>(t => t.Name == key);
                if (entity == null) return;
                if (success)
                {
                    entity.SetLocalUnchangedState();
                }
                else
                {
                    entity.SetLocalUploadFailed(error);
                    if (state.HasValue)
                    {
                        entity.State = state.Value;
                    }
                    entity.RetryCount = retryAttempt;
                }
                conn.Update(entity);
            });
        }

        public async Task<List<ResourceEntity>> GetFailuresAsync()
        {
            // Excludes deleted rows and orders oldest first, with retry count only breaking ties.
            return await GetEntitiesAsync(query => query.Where(t => t.UploadState == UploadedState.UploadFailed && t.State != EntityState.Deleted).OrderBy(t => t.CreateTime).ThenBy(t => t.RetryCount));
        }

        public async Task<ResourceEntity> GetResourceAsync(string name)
        {
            // Lookup is by Name, the same key the inserts and single status updates use.
            return await GetEntityAsync(query => query.Where(t => t.Name == name));
        }
    }
}

/*
 * Tracks resource files waiting to be uploaded. The insert methods funnel into one transactional
 * batch that adds a row per resource name not already stored. Rows are then listed and counted for
 * upload, and updated with success or failure either in bulk from ResourceResultDto results or one
 * at a time by name through SetUploadStatusAsync. Failed rows carry an error message and a retry
 * count that feeds the ordering of later upload and failure lists.
 */
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ResourceService : BaseService<long, ResourceEntity>
    {
        public ResourceService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Both single-item overloads wrap their input and end in the batch overload, so they share
        /// its skip-existing-name rule and its silent error handling.
        /// </summary>
        public async Task InsertAsync(string name, string path, string module, string description, string source)
        {
            await InsertAsync(new ResourceDto
            {
                Name = name,
                Path = path,
                Module = module,
                Desc = description,
                Source = source
            });
        }

        public async Task InsertAsync(ResourceDto resource)
        {
            await InsertAsync(new ResourceDto[] { resource });
        }

        /// <summary>
        /// Returns true when at least one row has the given name; the match uses the name alone.
        /// </summary>
        public async Task<bool> Exits(string name, string path)
        {
            return await CountAsync(query =>
            {
                return query.Where(entity => entity.Name == name);
            }) > 0;
        }

        /// <summary>
        /// 资源记录初始化封装
        /// </summary>
        /// <param name="resources"></param>
        /// <returns></returns>
        public async Task InsertAsync(IEnumerable<ResourceDto> resources)
        {
            // Any exception from the transaction is caught and discarded, so the caller gets a
            // completed task whether or not rows were written.
            try
            {
                await DbContext.RunInTransactionAsync((conn) =>
                {
                    // The name check runs on the same connection inside the transaction, so two
                    // resources with one name in the same batch produce a single row: the second
                    // sees the first.
                    foreach (var resource in resources)
                    {
                        // 仅在不存在同名资源时新增
                        if (conn.Count<ResourceEntity>(query => query.Where(entity => entity.Name == resource.Name)) <= 0)
                        {
                            // Module is stored in the Type column and RetryCount starts at zero.
                            conn.Create(new ResourceEntity
                            {
                                RetryCount = default,
                                Path = resource.Path,
                                Name = resource.Name,
                                Desc = resource.Desc,
                                Type = resource.Module,
                                Source = resource.Source
                            });
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 资源上报结果回调
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public async Task ResourceResultAsync(List<ResourceResultDto> sources)
        {
            var keys = sources.Select(r => r.Id).ToList();
            // ToDictionary throws if two results share an Id; the lookup lets each entity handed
            // to the callback find its own result.
            var sourceDict = sources.ToDictionary(r => r.Id);

            await SuccessStateAsync(keys, (conn, source) =>
            {
                // Entities without a matching result are left untouched and not saved.
                if (!sourceDict.ContainsKey(source.Id)) return;

                var result = sourceDict[source.Id];

                if (result.Success)
                {
                    source.SetLocalUnchangedState(UploadedState.Uploaded);
                }
                else
                {
                    source.SetLocalUploadFailed(result.ErrorMsg);
                    // Each reported failure adds one to RetryCount, which moves the row later in
                    // the upload order.
                    source.RetryCount += 1;
                }

                // 保存
                conn.Update(source);
            });
        }

        /// <summary>
        /// 获取上报的资源文件个数
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetUploadResourceCountAsync()
        {
            // Counts rows still in the Added state, the same set GetUploadResourceAsync returns.
            return await GetStateCountAsync(EntityState.Added);
        }

        /// <summary>
        /// 需要上报的资源信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<ResourceUploadDto>> GetUploadResourceAsync()
        {
            // Rows with fewer retries come first, then older ones: a row created later with
            // RetryCount 0 precedes an older row with RetryCount 2.
            return (await GetStateEntitiesAsync(EntityState.Added, null, query =>
            {
                return query
                    .OrderBy(entity => entity.RetryCount)
                    .ThenBy(entity => entity.CreateTime);
            })).Select(r => new ResourceUploadDto
            {
                Id = r.Id,
                ErrorMsg = r.ErrorMsg,
                Path = r.Path,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// 状态设置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="success"></param>
        /// <param name="error"></param>
        /// <param name="retryAttempt"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public async Task SetUploadStatusAsync(string key, bool success, string error = null, int retryAttempt = default, EntityState? state = default)
        {
            await DbContext.RunInTransactionAsync((conn) =>
            {
                // The key is matched against Name; if no row has that name, nothing is written.
                var item = conn.GetEntity<ResourceEntity>(t => t.Name == key);
                if (item is null) return;
                if (success)
                {
                    item.SetLocalUnchangedState(UploadedState.Uploaded);
                }
                else
                {
                    item.SetLocalUploadFailed(error);
                    if (state.HasValue) item.State = state.Value;
                    // Unlike ResourceResultAsync, the retry count is set to retryAttempt rather
                    // than incremented, and state, when given, overrides the entity state after
                    // the failure mark.
                    item.RetryCount = retryAttempt;
                }
                // 保存
                conn.Update(item);
            });
        }

        /// <summary>
        /// 获取所有上传失败的记录
        /// </summary>
        /// <returns></returns>
        public async Task<List<ResourceEntity>> GetFailuresAsync()
        {
            // Deleted rows are left out, and ordering is by creation time first and retry count
            // second, the reverse precedence of the upload list.
            return await GetEntitiesAsync(query =>
                query
                .Where(t => t.UploadState == UploadedState.UploadFailed && t.State != EntityState.Deleted)
                .OrderBy(t => t.CreateTime)
                .ThenBy(t => t.RetryCount)
            );
        }

        /// <summary>
        /// 获取指定文件名的源对象
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public async Task<ResourceEntity> GetResourceAsync(string name)
        {
            return await GetEntityAsync(query => query.Where(t => t.Name == name));
        }
    }
}

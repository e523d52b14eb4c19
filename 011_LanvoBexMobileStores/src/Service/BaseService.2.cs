using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Generic local store. Initialize drives batch sync in this order: Init, Before, DeleteValid,
    /// DeleteIfRepeat, per-row insert, After. Subclasses override single steps.
    /// </summary>
    public class BaseService<TKey, TEntity> : IBaseService<TKey, TEntity>
        where TKey : IComparable<TKey>, IEquatable<TKey>
        where TEntity : BaseEntity<TKey>, new()
    {
        protected readonly IRepository<TKey, TEntity> Repository;
        protected readonly DbContextBase DbContext;

        protected BaseService(DbContextBase dbContextBase)
        {
            DbContext = dbContextBase;
            Repository = new Repository<TKey, TEntity>(dbContextBase);
        }

        public virtual async Task CreateAsync(TEntity entity)
        {
            // Marks the row as locally created so it is later picked up for upload.
            entity.SetLocalCreateState(true);
            entity.CreateTime = entity.ModifyTime = DateTime.Now;
            await Repository.CreateAsync(entity);
        }

        public virtual async Task CreateAsync(List<TEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // Every entity in the batch gets the same local-create state and timestamps as the
                // single-entity overload.
                entity.SetLocalCreateState(true);
                entity.CreateTime = entity.ModifyTime = DateTime.Now;
            });
            await Repository.CreateAsync(entities);
        }

        public virtual async Task CreateOrUpdateAsync(TEntity entity)
        {
            await Repository.CreateOrUpdateAsync(entity);
        }




        #region 初始化


        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="keys"></param>
        public void BeachDelete(SQLiteConnection connection, List<TKey> keys)
        {
            connection.BeachDelete<TKey, TEntity, TKey>(keys, nameof(BaseEntity<TKey>.Id));
        }

        /// <summary>
        /// 无效数据的判断条件
        /// </summary>
        /// <returns></returns>
        public virtual Func<TEntity, bool> ValidExpress()
        {
            return x => !x.IsValid;
        }

        /// <summary>
        /// Only runs on incremental sync. A full batch is returned untouched.
        /// </summary>
        public List<TEntity> DeleteValid(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            if (isFull)
            {
                return items;
            }

            var express = ValidExpress();
            // A subclass may return null to turn off purging.
            if (express == null)
            {
                return items;
            }

            var sourceIds = items.Where(express).Select(r => r.Id).ToList();
            if (sourceIds.Count == 0)
            {
                return items;
            }

            // Skips the delete statement when the table is still empty.
            var count = connection.Table<TEntity>().Count();
            if (count > 0)
            {
                BeachDelete(connection, sourceIds);
            }

            // This keeps rows by IsValid alone, not by ValidExpress. A row that is valid but
            // flagged deleted is purged from the table yet still returned, so the insert loop
            // writes it back.
            return items.Where(r => r.IsValid).ToList();
        }

        /// <summary>
        /// 整体数据的识别处理
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="items"></param>
        /// <param name="queryParamater">查询参数</param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual List<TEntity> Init(SQLiteConnection connection, List<TEntity> items, object queryParamater, bool isFull, CancellationToken cancellationToken = default)
        {
            return items;
        }

        /// <summary>
        /// 主要是用于状态处理
        /// 让修改的数据保持原有数据的Id
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="items"></param>
        /// <param name="isFull"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual List<TEntity> Before(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // Fetches the stored rows that share an Id with the batch and also have a non-default
            // LocalId, so their local identity and times can be carried over.
            var sourceIds = items.Select(r => r.Id).ToList();

            var sourceEntities = connection.GetEntities<TKey, TEntity, TKey>(sourceIds, KeepDataStateQuery);

            // The `?.` guards against a null result from GetEntities.
            if (sourceEntities?.Count > 0)
            {
                var keyIds = sourceEntities.Select(r => r.Id).ToList();

                // ToDictionary throws if the stored rows repeat an Id.
                var sourceEntityDic = sourceEntities.ToDictionary(r => r.Id);

                // Incoming rows with no stored match keep their own state.
                var needUpdates = items.Where(r => keyIds.Contains(r.Id)).ToList();

                foreach (var newEntity in needUpdates)
                {
                    var oldEntity = sourceEntityDic[newEntity.Id];
                    KeepDataState(connection, newEntity, oldEntity);
                }
            }
            return items;
        }

        public virtual void After(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
        }

        /// <summary>
        /// Every synced row is stored as valid, whatever flag it came with.
        /// </summary>
        public virtual void SetDefaultProperty(SQLiteConnection connection, TEntity entity, bool isFull)
        {
            entity.IsValid = true;
        }

        /// <summary>
        /// 判断重复数据所用的属性
        /// </summary>
        protected virtual string[] UnionKeyPropertyNames { get; }


        /// <summary>
        /// Builds the predicate LocalId != default(TKey), so only rows that already have a local
        /// key are matched.
        /// </summary>
        protected virtual Expression<Func<TEntity, bool>> KeepDataStateExpression
        {
            get
            {
                var argParam = Expression.Parameter(typeof(TEntity));
                var valueExpr = Expression.Constant(default(TKey));
                var lambdaExpr = Expression.Lambda<Func<TEntity, bool>>(Expression.NotEqual(Expression.Property(argParam, nameof(BaseEntity<TKey>.LocalId)), Expression.Convert(valueExpr, typeof(TKey))), argParam);
                return lambdaExpr;
            }
        }

        /// <summary>
        /// 保持数据的本地状态
        /// </summary>
        /// <param name="context"></param>
        /// <param name="target"></param>
        /// <param name="old"></param>
        protected virtual void KeepDataState(SQLiteConnection context, TEntity target, TEntity old)
        {
            // Keeps the stored LocalId and times so InsertOrReplace does not lose them.
            target.LocalId = old.LocalId;
            target.CreateTime = old.CreateTime;
            target.ModifyTime = old.ModifyTime;
        }

        /// <summary>
        /// 删除重复的数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="entities"></param>
        /// <param name="isFull">是否全量</param>
        public virtual void DeleteIfRepeat(SQLiteConnection context, List<TEntity> entities, bool isFull = true)
        {
            // Dedup is off unless a subclass lists the union-key properties.
            if (UnionKeyPropertyNames == null || UnionKeyPropertyNames.Length == 0)
            {
                return;
            }

            if (entities.Count == 0)
            {
                return;
            }

            // Skips the work when the table is empty, since there is nothing to collide with.
            if (context.Table<TEntity>().Count() == 0)
            {
                return;
            }

            var unionKeyCount = UnionKeyPropertyNames.Length;
            // Each key property takes one bound parameter per row, and a page holds at most 990
            // parameters, so there must be room for at least one row.
            if (unionKeyCount > 990)
            {
                throw new CaltaRo1Exception($"参数个数不能大于{990}");
            }

            Dictionary<String, Func<TEntity, object>> unionKeyValueGetDelegate = new Dictionary<string, Func<TEntity, object>>();
            foreach (var key in UnionKeyPropertyNames)
            {
                var parameter = Expression.Parameter(typeof(TEntity), "o");
                // Compiles one getter per key property, so the per-entity loop avoids reflection.
                var getFunc = (Func<TEntity, object>)Expression.Lambda(Expression.Convert(Expression.PropertyOrField(parameter, key), typeof(object)), parameter).Compile();
                unionKeyValueGetDelegate.Add(key, getFunc);
            }


            List<object[]> resultParameters = new List<object[]>();
            entities.ForEach(item =>
            {
                var array = new object[UnionKeyPropertyNames.Length];

                for (int i = 0; i < UnionKeyPropertyNames.Length; i++)
                {
                    var key = UnionKeyPropertyNames[i];
                    var valueFunc = unionKeyValueGetDelegate[key];
                    array[i] = valueFunc.Invoke(item);
                }

                // Collects the distinct key tuples in the batch so a tuple is deleted only once.
                // This is an O(n²) scan. Equals on a null key value would throw.
                if (resultParameters.Count == 0 || !resultParameters.Any(r =>
                {
                    var itemIn = true;
                    for (int i = 0; i < r.Length; i++)
                    {
                        if (!r[i].Equals(array[i]))
                        {
                            itemIn = false;
                            break;
                        }
                    }

                    return itemIn;
                }))
                {
                    resultParameters.Add(array);
                }
            });


            var map = context.GetMapping<TEntity>();
            //最大990
            int pageSize = 990 / unionKeyCount;
            int totalPage = 0;
            var totalCount = resultParameters.Count;



            for (int i = 0; i < totalCount;)
            {
                var diff = totalCount - i;
                var takeCount = diff > pageSize ? pageSize : diff;
                var pageData = resultParameters.Skip(i).Take(takeCount);
                totalPage++;
                // Advances i to the start of the next page. On the last page this overshoots
                // totalCount and ends the loop.
                i = totalPage * pageSize;
                List<object> args = new List<object>();
                string sql = string.Empty;

                if (unionKeyCount == 1)
                {
                    // With one key this uses `col in (?,?,...)`. With several keys it uses `(a=?
                    // AND b=?) OR ...`, and the values are bound in the order of
                    // UnionKeyPropertyNames.
                    sql = $"DELETE FROM {map.TableName} WHERE {UnionKeyPropertyNames[0]} in ({string.Join(" , ", pageData.Select(e => "?"))})";
                }
                else
                {
                    var unionKeyAndSql = "(" + string.Join(" AND ", UnionKeyPropertyNames.Select(p => $"{p}=?")) + ")";
                    sql = $"DELETE FROM {map.TableName} WHERE {string.Join(" OR ", pageData.Select(e => unionKeyAndSql))}";
                }


                foreach (var keys in pageData)
                {
                    args.AddRange(keys);
                }

                context.Execute(sql, args.ToArray());
            }
        }

        /// <summary>
        /// 初始化时,每条数据执行一次
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="item"></param>
        /// <param name="isFull"></param> 
        /// <param name="cancellationToken"></param>
        public virtual void Initializing(SQLiteConnection connection, TEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
        }

        /// <summary>
        /// Accepts mixed objects. Only those of type TEntity are processed and the rest are
        /// ignored.
        /// </summary>
        public void Initialize(SQLiteConnection connection, IEnumerable<object> items, object queryParamater, bool isFull = true, CancellationToken cancellationToken = default)
        {
            var entities = items.OfType<TEntity>().ToList();

            //初始化
            entities = Init(connection, entities, queryParamater, isFull, cancellationToken);
            //插入时所有为空时候返回，不执行单个插入
            if (entities == null || !entities.Any())
            {
                // An empty result from Init ends the sync before any purge, dedup or insert.
                return;
            }
            //初始化之前
            entities = Before(connection, entities, isFull, cancellationToken);
            //删除无效数据
            entities = DeleteValid(connection, entities, isFull, cancellationToken);

            DeleteIfRepeat(connection, entities, isFull);
            foreach (var item in entities)
            {
                try
                {
                    // Cancellation stops the loop quietly. Rows already written stay, and After
                    // still runs.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    SetDefaultProperty(connection, item, isFull);

                    // A default Id gets a plain Insert, which lets the database assign the key.
                    // Any other Id is upserted.
                    if (item.Id != null && item.Id.Equals(default(TKey)))
                    {
                        connection.Insert(item);
                    }
                    else
                    {
                        connection.InsertOrReplace(item);
                    }

                    Initializing(connection, item, isFull, cancellationToken);
                }
                catch (Exception e)
                {
                    // Wraps any failure with the service type name, so the failing store can be
                    // told apart.
                    throw new CaltaRo1Exception("初始化数据失败：" + GetType().Name + "\n " + e.Message, e);
                }
            }
            //初始化完成回调
            After(connection, entities, isFull, cancellationToken);
        }
        #endregion



        public async Task DeleteAsync(TKey id)
        {
            await Repository.DeleteAsync(id);
        }

        public async Task DeleteAllAsync()
        {
            await Repository.DeleteAllAsync();
            // The autoincrement sequence is reset after clearing, so new keys start again from the
            // beginning.
            await Repository.ResetSequenceAsync();
        }

        public async Task UpdateAsync(TEntity entity, bool changeState = true)
        {
            if (changeState)
            {
                // A row added locally and not yet uploaded stays Added, so it is still uploaded as
                // a create. Any other row becomes Modified.
                entity.State = entity.State == EntityState.Added ? EntityState.Added : EntityState.Modified;
            }

            entity.ModifyTime = DateTime.Now;
            await Repository.UpdateAsync(entity);
        }

        public async Task<List<TEntity>> GetEntitiesAsync(IEnumerable<TKey> ids)
        {
            if (ids == null || !ids.Any())
            {
                return new List<TEntity>();
            }
            return await Repository.GetEntitiesAsync(query => query.Where(t => ids.Contains(t.Id)));
        }

        public async Task<List<TEntity>> GetEntitiesAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            return await Repository.GetEntitiesAsync(query);
        }

        public async Task<List<TResult>> GetEntitiesAsync<TResult>(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            return await Repository.GetEntitiesAsync<TResult>(query);
        }

        public async Task<List<TResult>> GetEntitiesAsync<TResult>(string[] queryFields, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            return await Repository.GetEntitiesAsync<TResult>(queryFields, query);
        }

        public async Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery page)
        {
            return await Repository.GetEntitySetAsync(query, page);
        }

        public async Task<List<TEntity>> GetEntitiesByIdsAsync(List<TKey> keys, bool? isValid = null)
        {
            List<TEntity> entities = new List<TEntity>();
            if (keys == null || keys.Count == 0)
            {
                return entities;
            }
            // Duplicate keys are removed first, so they cost no parameters.
            keys = keys.Distinct().ToList();
            var count = keys.Count();
            // Keeps each query within 990 bound parameters. The IsValid filter takes one of them,
            // so with it a page holds 989 keys.
            int pCount = (990 - (isValid.HasValue ? 1 : 0));
            // Ceiling division. Example: 2000 keys with 990 per page give 2 + 1 = 3 pages.
            var totalPage = count / pCount + (count % pCount == 0 ? 0 : 1);
            for (int i = 0; i < totalPage; i++)
            {
                var pageKeys = keys.Skip(i * pCount).Take(pCount).ToList();

                entities.AddRange(await GetEntitiesAsync(query =>
                {
                    query = query.Where(r => pageKeys.Contains(r.Id));
                    query = query.WhereIf(isValid.HasValue, r => r.IsValid == isValid.Value);
                    return query;
                }));
            }

            return entities;
        }

        public async Task<List<TResult>> QueryAsync<TResult>(string sql, params object[] args) where TResult : new()
        {
            return await DbContext.QueryAsync<TResult>(sql, args);
        }

        public async Task<List<TResult>> QueryScalarsAsync<TResult>(string sql, params object[] args)
        {
            return await DbContext.QueryScalarsAsync<TResult>(sql, args);
        }

        public async Task<TResult> ExecuteScalarAsync<TResult>(string sql, params object[] args)
        {
            return await DbContext.ExecuteScalarAsync<TResult>(sql, args);
        }

        public async Task<TEntity> GetEntityAsync(TKey id)
        {
            return await Repository.GetEntityAsync(id);
        }

        public async Task<TEntity> GetEntityAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            return await Repository.GetEntityAsync(query);
        }


        public async Task<int> CountAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            return await Repository.CountAsync(query);
        }

        public async Task<List<TEntity>> GetStateEntitiesAsync(EntityState state, Expression<Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null)
        {
            return await Repository.GetEntitiesAsync(query =>
            {
                query = query.WhereIf(expression != null, expression);
                query = query.Where(x => x.State == state);
                if (queryAction != null)
                {
                    query = queryAction(query);
                }
                return query;
            });
        }

        public async Task<int> GetStateCountAsync(EntityState state, Expression<Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null)
        {
            return await Repository.CountAsync(query =>
            {
                query = query.WhereIf(expression != null, expression);
                query = query.Where(x => x.State == state);
                if (queryAction != null)
                {
                    query = queryAction(query);
                }
                return query;
            });
        }

        /// <summary>
        /// Marks the given rows as uploaded inside one transaction. A caller-supplied action
        /// replaces the default marking, and the caller must then persist the change itself.
        /// </summary>
        public virtual async Task SuccessStateAsync(List<TKey> keys, Action<SQLiteConnection, TEntity> action = null)
        {
            await DbContext.RunInTransactionAsync(conn =>
            {
                var entities = conn.GetEntitiesByIds<TKey, TEntity>(keys);

                if (action != null)
                {
                    foreach (var entity in entities)
                    {
                        action(conn, entity);
                    }
                }
                else
                {
                    entities.ForEach(item =>
                    {
                        // Sets the row to unchanged and uploaded, so it leaves the pending-upload
                        // queries.
                        item.SetLocalUnchangedState(UploadedState.Uploaded);
                    });
                    conn.UpdateAll(entities, false);
                }
            });
        }

        public async Task DeleteAll(SQLiteConnection connection)
        {
            connection.DeleteAll<TEntity>();
            // Like DeleteAllAsync, this resets the key sequence. It runs on the given connection,
            // so it can join the caller's transaction.
            connection.ResetSequence<TEntity>();
            await Task.CompletedTask;
        }

        /// <summary>
        /// The query used by Before: rows with a local key whose Id is in the batch.
        /// </summary>
        private TableQuery<TEntity> KeepDataStateQuery(TableQuery<TEntity> query, List<TKey> keys)
        {
            query = query.Where(KeepDataStateExpression);
            return query.Where(m => keys.Contains(m.Id));
        }
    }
}

/*
 * Provides a generic service for one SQLite-backed entity type. Async create, read, update and
 * delete calls go to a Repository built from the same DbContextBase, and raw SQL goes straight to
 * that context. Initialize is a synchronous import pipeline on a caller-supplied connection. It
 * runs the overridable hooks Init, Before, DeleteValid and DeleteIfRepeat, then writes each item
 * between SetDefaultProperty and Initializing, and ends with After. Before copies locally owned
 * values from stored rows so a re-import keeps them, and DeleteIfRepeat removes stored rows whose
 * union-key values match incoming ones. Subclasses change behavior by overriding the virtual hooks
 * and UnionKeyPropertyNames.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class BaseService<TKey, TEntity> : IBaseService<TKey, TEntity>
        where TKey : IComparable<TKey>, IEquatable<TKey>
        where TEntity : BaseEntity<TKey>, new()
    {
        /// <summary>
        /// Repository is built from the same context in the constructor, so repository calls and
        /// the raw SQL helpers below work against one database.
        /// </summary>
        protected readonly IRepository<TKey, TEntity> Repository;
        protected readonly DbContextBase DbContext;

        protected BaseService(DbContextBase dbContextBase)
        {
            DbContext = dbContextBase;
            Repository = new Repository<TKey, TEntity>(dbContextBase);
        }

        #region 新增

        public virtual async Task CreateAsync(TEntity entity)
        {
            // The entity is marked as locally created before saving; CreateTime and ModifyTime get
            // the same instant, so a new row reads as never modified.
            entity.SetLocalCreateState(true);
            entity.CreateTime = entity.ModifyTime = DateTime.Now;
            await Repository.CreateAsync(entity);
        }

        public virtual async Task CreateAsync(List<TEntity> entities)
        {
            // Each entity gets its own DateTime.Now stamp, and then the whole list is handed to a
            // single repository call.
            entities.ForEach(entity =>
            {
                entity.SetLocalCreateState(true);
                entity.CreateTime = entity.ModifyTime = DateTime.Now;
            });
            await Repository.CreateAsync(entities);
        }

        /// <summary>
        /// Unlike CreateAsync, no state or timestamps are set here; the entity is passed through
        /// unchanged.
        /// </summary>
        public virtual async Task CreateOrUpdateAsync(TEntity entity)
        {
            await Repository.CreateOrUpdateAsync(entity);
        }
        #endregion 新增
        #region 初始化

        /// <summary>
        /// The default picks entities flagged not valid, and DeleteValid removes their ids; an
        /// override may return null to turn that removal off.
        /// </summary>
        public virtual Func<TEntity, bool> ValidExpress()
        {
            return r => !r.IsValid;
        }

        /// <summary>
        /// Full loads return the list untouched. Otherwise the ids matching ValidExpress go to
        /// BeachDelete, but only when the table already has rows, and only entities with IsValid
        /// true are returned. Example: Id 1 valid and Id 2 invalid gives BeachDelete [2] and
        /// returns [1].
        /// </summary>
        public List<TEntity> DeleteValid(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            if (isFull)
            {
                return items;
            }
            var predicate = ValidExpress();
            if (predicate == null)
            {
                return items;
            }
            var keyIds = items.Where(predicate).Select(r => r.Id).ToList();
            if (keyIds.Count == 0)
            {
                return items;
            }
            var count = connection.Table<TEntity>().Count();
            if (count > 0)
            {
                BeachDelete(connection, keyIds);
            }
            return items.Where(r => r.IsValid).ToList();
        }

        /// <summary>
        /// The default passes items through unchanged; an override can filter them using
        /// queryParamater, and returning null or an empty list makes Initialize stop before any
        /// write.
        /// </summary>
        public virtual List<TEntity> Init(SQLiteConnection connection, List<TEntity> items, object queryParamater, bool isFull, CancellationToken cancellationToken = default)
        {
            return items;
        }

        /// <summary>
        /// Loads stored rows whose Id is among the incoming ids and that match
        /// KeepDataStateExpression. For each incoming entity with such a row, KeepDataState copies
        /// the kept values into it, so the later InsertOrReplace does not lose them. The same list
        /// instance is returned, with its entities changed in place.
        /// </summary>
        public virtual List<TEntity> Before(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var ids = items.Select(r => r.Id).ToList();

            var list = connection.GetEntities<TKey, TEntity, TKey>(ids, (query, p) =>
                {
                    query = query.Where(KeepDataStateExpression);
                    return query.Where(m => p.Contains(m.Id));
                });
            if (list?.Count > 0)
            {
                var keyIds = list.Select(r => r.Id).ToList();
                var keyPairs = list.ToDictionary(r => r.Id);
                // Only entities whose Id was found are visited, so the dictionary lookup below
                // always finds its key.
                var results = items.Where(r => keyIds.Contains(r.Id)).ToList();
                foreach (var entity in results)
                {
                    var old = keyPairs[entity.Id];
                    KeepDataState(connection, entity, old);
                }
            }
            return items;
        }

        public virtual void After(SQLiteConnection connection, List<TEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
        }

        /// <summary>
        /// Runs just before each row is written, so every row Initialize stores is valid unless an
        /// override says otherwise.
        /// </summary>
        public virtual void SetDefaultProperty(SQLiteConnection connection, TEntity entity, bool isFull)
        {
            entity.IsValid = true;
        }

        /// <summary>
        /// Null or empty turns DeleteIfRepeat off; each name is read as a property or field of
        /// TEntity and also written into SQL as a column name.
        /// </summary>
        protected virtual string[] UnionKeyPropertyNames { get; }
        #region 重复数据处理

        /// <summary>
        /// Builds e =&gt; e.LocalId != default(TKey) with the Expression API, a new tree on each
        /// get, so only stored rows that already have a LocalId pass their values on in Before.
        /// </summary>
        protected virtual Expression<Func<TEntity, bool>> KeepDataStateExpression
        {
            get
            {
                ParameterExpression parameter = Expression.Parameter(typeof(TEntity));
                var driedFoodHouseConstantExpression = Expression.Constant(default(TKey));
                var memberExpression = Expression.Property(parameter, nameof(BaseEntity<TKey>.LocalId));
                var binaryExpression = Expression.NotEqual(memberExpression, Expression.Convert(driedFoodHouseConstantExpression, typeof(TKey)));
                var lambdaExpression = Expression.Lambda<Func<TEntity, bool>>(binaryExpression, parameter);
                return lambdaExpression;
            }
        }

        /// <summary>
        /// 保留需要保留的数据
        /// </summary>
        /// <param name="context">上下文</param>
        /// <param name="target">更新的对象</param>
        /// <param name="old">旧的对象</param>
        protected virtual void KeepDataState(SQLiteConnection context, TEntity target, TEntity old)
        {
            // LocalId and both timestamps come from the stored row; every other field keeps the
            // incoming value.
            target.LocalId = old.LocalId;
            target.CreateTime = old.CreateTime;
            target.ModifyTime = old.ModifyTime;
        }

        /// <summary>
        /// 重复数据进行处理
        /// </summary>
        public virtual void DeleteIfRepeat(SQLiteConnection context, List<TEntity> entities, bool isFull = true)
        {
            // Returns at once when there are no union keys, no entities, or an empty table.
            if (UnionKeyPropertyNames == null || UnionKeyPropertyNames.Length == 0 || entities.Count == 0)
            {
                return;
            }
            var count = context.Table<TEntity>().Count();
            if (count == 0)
            {
                return;
            }
            var unionCount = UnionKeyPropertyNames.Length;

            // 990 is the cap on bound parameters per statement used throughout; each row takes one
            // parameter per key column, so more than 990 key columns cannot fit even one row.
            if (unionCount > 990)
            {
                throw new CaltaRo1Exception(string.Format("参数个数不能大于{0}", 990));
            }
            //整理联合主键的所有值，批量传入sql
            var unionKeyValueGetDelegate = new Dictionary<string, Func<TEntity, object>>();
            foreach (var item in UnionKeyPropertyNames)
            {
                // Compiles one getter per key name, boxing the value to object; a name that is
                // neither a property nor a field throws here.
                var parameter = Expression.Parameter(typeof(TEntity), "o");//o => o."Name"
                var member = Expression.PropertyOrField(parameter, item);
                var cast = Expression.Convert(member, typeof(object));
                var orNull2 = Expression.Lambda(cast, parameter);
                var func = (Func<TEntity, object>)orNull2.Compile();
                unionKeyValueGetDelegate.Add(item, func);
            }
            // Collects the distinct key tuples; Equals compares boxed values by value, element by
            // element. Example: keys (A,B) and entities (1,x), (1,x), (2,y) give two tuples.
            var resultParameters = new List<object[]>();
            entities.ForEach(item =>
            {
                var temp = new object[UnionKeyPropertyNames.Length];
                for (int i = 0; i < UnionKeyPropertyNames.Length; i++)
                {
                    var name = UnionKeyPropertyNames[i];
                    var getValueFunc = unionKeyValueGetDelegate[name];
                    temp[i] = getValueFunc(item);
                }
                if (resultParameters.Count == 0 || !resultParameters.Any(r =>
                {
                    var count = true;
                    for (int i = 0; i < r.Length; i++)
                    {
                        if (!Equals(r[i], temp[i]))
                        {
                            count = false;
                            break;
                        }
                    }
                    return count;
                }))
                {
                    resultParameters.Add(temp);
                }
            });
            var tablemapping = context.GetMapping<TEntity>(CreateFlags.None);
            // Rows per statement are chosen so that rows times key columns stays within 990.
            // Example: 3 keys give 330 per DELETE, so 700 tuples run as 330, 330 and 40.
            int batchCount = 990 / unionCount;
            var turns = 0;
            var index = 0;
            var totalCount = resultParameters.Count;
            while (index < totalCount)
            {
                var fa = totalCount - index;
                var takeCount = fa > batchCount ? batchCount : fa;
                var pair = resultParameters.Skip(index).Take(takeCount);
                turns++;
                index = turns * batchCount;
                //采用参数化方法进行批量删除有重复数据
                var pars = new List<object>();
                // One key builds "DELETE FROM T WHERE K in (?, ?)"; several keys build "(a=? AND
                // b=?) OR (a=? AND b=?)", one group per tuple in the batch.
                var sql = string.Empty;
                //当只有一个主键时，直接使用关键sql
                if (unionCount == 1)
                {
                    sql = "DELETE FROM " + tablemapping.TableName + " WHERE " + UnionKeyPropertyNames[0] + " in "
                       + "(" + string.Join(" , ", pair.Select(e =>
                       {
                           return "?";
                       })) + ")";
                }
                else
                {
                    //(a=1 and b=2) or (a =3 and b =4)
                    var unionKeyAndSql = "(" + string.Join(" AND ", UnionKeyPropertyNames.Select(p => p + "=?")) + ")";

                    sql = "DELETE FROM " + tablemapping.TableName + " WHERE "
                       + string.Join(" OR ", pair.Select(e => unionKeyAndSql));
                }

                // Values are appended tuple by tuple in UnionKeyPropertyNames order, which matches
                // the placeholder order built above.
                foreach (var succe in pair)
                {
                    pars.AddRange(succe);
                }
                var result = context.Execute(sql, pars.ToArray());
            }
        }
        #endregion 重复数据处理
        #region 初始化数据
        /// <summary>
        /// 数据初始化完成时
        /// </summary>
        public virtual void Initializing(SQLiteConnection connection, TEntity item, bool isFull, CancellationToken cancellationToken = default)
        {
        }
        #endregion 初始化数据


        /// <summary>
        /// Items that are not TEntity are dropped by OfType. Before must run ahead of DeleteValid
        /// and DeleteIfRepeat, because it reads stored rows that those steps may delete.
        /// </summary>
        public void Initialize(SQLiteConnection connection, IEnumerable<object> items, object queryParamater, bool isFull = true, CancellationToken cancellationToken = default)
        {
            // Cancellation is checked only here and once per item; the hooks themselves run to the
            // end.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            if (items == null || !items.Any())
            {
                return;
            }
            var entities = items.OfType<TEntity>().ToList();
            entities = Init(connection, entities, queryParamater, isFull, cancellationToken);
            if (entities == null || !entities.Any())
            {
                return;
            }
            entities = Before(connection, entities, isFull, cancellationToken);
            entities = DeleteValid(connection, entities, isFull, cancellationToken);
            DeleteIfRepeat(connection, entities, isFull);
            foreach (TEntity item in entities)
            {
                // Any failure while writing an item, including in SetDefaultProperty or
                // Initializing, is wrapped in CaltaRo1Exception naming the concrete service type.
                // The loop then stops and After does not run.
                try
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    SetDefaultProperty(connection, item, isFull);
                    // An Id equal to default(TKey) takes a plain Insert; any other Id uses
                    // InsertOrReplace, which overwrites the stored row with the same primary key.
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
                catch (Exception ex)
                {
                    throw new CaltaRo1Exception($"初始化数据失败：{this.GetType().Name}\n {ex.Message}", ex);
                }
            }
            // After receives the whole filtered list, even when the loop stopped early on
            // cancellation.
            After(connection, entities, isFull, cancellationToken);
        }
        #endregion 初始化

        public async Task DeleteAsync(TKey id)
        {
            await Repository.DeleteAsync(id);
        }

        public async Task DeleteAllAsync()
        {
            await Repository.DeleteAllAsync();
            // The table's sequence is reset after all rows are deleted.
            await Repository.ResetSequenceAsync();
        }
        /// <summary>
        /// With changeState, Added stays Added, so a row that was never uploaded is not reported as
        /// modified, and any other state becomes Modified. ModifyTime is stamped either way.
        /// </summary>
        public async Task UpdateAsync(TEntity entity, bool changeState = true)
        {
            if (changeState)
            {
                entity.State = entity.State == EntityState.Added ? EntityState.Added : EntityState.Modified;
            }
            entity.ModifyTime = DateTime.Now;
            await Repository.UpdateAsync(entity);
        }

        public async Task<List<TEntity>> GetEntitiesAsync(IEnumerable<TKey> ids)
        {
            // Null or empty ids return an empty list without running a query.
            if (ids == null || !ids.Any())
            {
                return new List<TEntity>();
            }
            return await Repository.GetEntitiesAsync(query => query.Where(r => ids.Contains(r.Id)));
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

        /// <summary>
        /// Duplicate keys are removed, then rows are read in pages of up to 990 parameters, one
        /// fewer when the isValid filter adds its own. Example: 2000 keys with isValid set gives
        /// pages of 989, 989 and 22, concatenated in order. Null isValid means no validity filter.
        /// </summary>
        public async Task<List<TEntity>> GetEntitiesByIdsAsync(List<TKey> keys, bool? isValid = default)
        {
            var list = new List<TEntity>();
            if (keys == null || keys.Count == 0)
                return list;
            keys = keys.Distinct().ToList();
            var keyCount = keys.Count();
            //需要减去isValid的数量
            var turnCount = 990 - (isValid.HasValue ? 1 : 0);
            var batches = (keyCount / turnCount + (keyCount % turnCount == 0 ? 0 : 1));
            for (var i = 0; i < batches; i++)
            {
                var pageKeys = keys.Skip(i * turnCount).Take(turnCount).ToList();
                var result = await GetEntitiesAsync(r =>
                {
                    r = r.Where(r => pageKeys.Contains(r.Id));

                    r = r.WhereIf(isValid.HasValue, r => r.IsValid == isValid.Value);
                    return r;
                });
                list.AddRange(result);
            }
            return list;
        }

        /// <summary>
        /// Makes the same repository call as CreateOrUpdateAsync; an override can change either one
        /// on its own.
        /// </summary>
        public virtual Task InsertOrReplaceAsync(TEntity entity)
        {
            return Repository.CreateOrUpdateAsync(entity);
        }
        /// <summary>
        /// The raw SQL helpers go straight to DbContext and bypass the repository.
        /// </summary>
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

        public async Task<int> ExecuteAsync(string sql, params object[] args)
        {
            return await DbContext.ExecuteAsync(sql, args);
        }

        /// <summary>
        /// The optional expression and the state filter are applied first, then queryAction last,
        /// so the caller's ordering or paging acts on the filtered query; GetStateCountAsync builds
        /// the same filter for counting.
        /// </summary>
        public async Task<List<TEntity>> GetStateEntitiesAsync(EntityState state, Expression<Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null)
        {
            return await Repository.GetEntitiesAsync(query =>
            {
                query = query.WhereIf(expression != null, expression);
                query = query.Where(x => x.State == state);
                if (queryAction != null)
                {
                    query = queryAction.Invoke(query);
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
                    query = queryAction.Invoke(query);
                }
                return query;
            });
        }

        /// <summary>
        /// Loads the rows for keys inside one transaction. When an action is given, it alone
        /// handles each row and this method saves nothing itself. Otherwise each row is marked
        /// unchanged as Uploaded and all are written in one UpdateAll that opens no transaction of
        /// its own.
        /// </summary>
        public virtual async Task SuccessStateAsync(List<TKey> keys, Action<SQLiteConnection, TEntity> action = null)
        {
            await DbContext.RunInTransactionAsync((conn) =>
            {
                var successList = conn.GetEntitiesByIds<TKey, TEntity>(keys);
                if (action != null)
                {
                    foreach (var item in successList)
                    {
                        action(conn, item);
                    }
                }
                else
                {
                    successList.ForEach(item => item.SetLocalUnchangedState(UploadedState.Uploaded));
                    conn.UpdateAll(successList, false);
                }
            });
        }

        /// <summary>
        /// Runs synchronously on the given connection and returns a completed task; like
        /// DeleteAllAsync, it also resets the sequence.
        /// </summary>
        public async Task DeleteAll(SQLiteConnection connection)
        {
            connection.DeleteAll<TEntity>();
            connection.ResetSequence<TEntity>();
            await Task.CompletedTask;
        }
    }
}

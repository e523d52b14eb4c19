using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 基于 SQLiteAsyncConnection 的实体仓储
    /// </summary>
    public class Repository<TKey, TEntity> : IRepository<TKey, TEntity>, IRepositoryService
        where TEntity : IEntity<TKey>, new()
    {
        public Repository(DbContextBase dbContext)
        {
            DbContext = dbContext;
        }

        public DbContextBase DbContext { get; }

        private AsyncTableQuery<TEntity> Query(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            var table = DbContext.Table<TEntity>();
            return query == null ? table : query(table) ?? table;
        }

        public Task CreateAsync(TEntity entity) => DbContext.InsertAsync(entity);

        public Task CreateAsync(IList<TEntity> entities) => DbContext.InsertAllAsync(entities);

        public Task UpdateAsync(TEntity entity) => DbContext.UpdateAsync(entity);

        public Task UpdateAsync(IList<TEntity> entities) => DbContext.UpdateAllAsync(entities);

        public Task DeleteAsync(TKey id) => DbContext.DeleteAsync<TEntity>(id);

        public Task DeleteAsync(IList<TKey> idList)
        {
            return DbContext.RunInTransactionAsync(conn =>
            {
                foreach (var id in idList)
                {
                    conn.Delete<TEntity>(id);
                }
            });
        }

        public Task<TEntity> GetEntityAsync(TKey id) => DbContext.FindAsync<TEntity>(id);

        public Task<TEntity> GetEntityAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
            => Query(query).FirstOrDefaultAsync();

        public async Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, int pageIndex = 0, int pageSize = 20)
        {
            var q = Query(query);
            var total = await q.CountAsync();
            var entities = await q.Skip(pageIndex * pageSize).Take(pageSize).ToListAsync();
            return new EntitySet<TEntity>(pageSize, pageIndex, total, entities);
        }

        public async Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery pageQuery)
        {
            // PageQuery counts pages from 1.
            var q = Query(query);
            var total = await q.CountAsync();
            var entities = await q.Skip((pageQuery.PageIndex - 1) * pageQuery.PageSize).Take(pageQuery.PageSize).ToListAsync();
            return new EntitySet<TEntity>(pageQuery.PageSize, pageQuery.PageIndex, total, entities);
        }

        public Task<List<TEntity>> GetEntitiesAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
            => Query(query).ToListAsync();

        public Task<int> CountAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
            => Query(query).CountAsync();

        public async Task<bool> ExistsAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
            => await Query(query).CountAsync() > 0;

        public async Task<bool> ExistsAsync(TKey id)
            => await DbContext.FindAsync<TEntity>(id) != null;

        public Task DeleteAllAsync() => DbContext.DeleteAllAsync<TEntity>();

        public async Task ResetSequenceAsync()
        {
            var hasSequence = await DbContext.ExecuteScalarAsync<int>("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = 'sqlite_sequence'");
            if (hasSequence > 0)
            {
                var tableName = DbContext.GetConnection().GetMapping<TEntity>().TableName;
                await DbContext.ExecuteAsync("DELETE FROM sqlite_sequence WHERE name = ?", tableName);
            }
        }

        public async Task<List<TResult>> GetEntitiesAsync<TResult>(string[] fields, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
        {
            var entities = await Query(query).ToListAsync();
            return entities.Select(e => Map<TResult>(e, fields)).ToList();
        }

        public Task<List<TResult>> GetEntitiesAsync<TResult>(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query)
            => GetEntitiesAsync<TResult>(null, query);

        public Task CreateOrUpdateAsync(TEntity entity) => DbContext.InsertOrReplaceAsync(entity);

        /// <summary>
        /// 按同名属性把实体的字段（fields 为空时取全部）复制到 TResult
        /// </summary>
        private static TResult Map<TResult>(TEntity entity, string[] fields)
        {
            if (entity is TResult same && (fields == null || fields.Length == 0))
            {
                return same;
            }
            var sourceProps = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && (fields == null || fields.Length == 0 || fields.Contains(p.Name, StringComparer.OrdinalIgnoreCase)))
                .ToList();
            var resultType = typeof(TResult);
            var underlying = Nullable.GetUnderlyingType(resultType) ?? resultType;
            if (underlying.IsPrimitive || underlying == typeof(string) || underlying == typeof(decimal) || underlying == typeof(DateTime))
            {
                var value = sourceProps.FirstOrDefault()?.GetValue(entity);
                return value == null ? default : (TResult)Convert.ChangeType(value, underlying);
            }
            var result = Activator.CreateInstance<TResult>();
            foreach (var source in sourceProps)
            {
                var target = resultType.GetProperty(source.Name, BindingFlags.Public | BindingFlags.Instance);
                if (target == null || !target.CanWrite || !target.PropertyType.IsAssignableFrom(source.PropertyType))
                {
                    continue;
                }
                target.SetValue(result, source.GetValue(entity));
            }
            return result;
        }
    }
}

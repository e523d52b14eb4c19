/*
 * Defines a generic repository contract for sqlite-net entities: each entity exposes a typed Id,
 * and a repository offers async create, update, delete, lookup, paging, counting and existence
 * checks. Most read methods take a delegate that refines an AsyncTableQuery, so callers compose
 * filters and ordering without handling the connection themselves.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;

namespace LanvoBex.Mobile.Stores.ORM
{
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }

    public interface IRepositoryService
    {
        DbContextBase DbContext { get; }
    }

    /// <summary>
    /// The new() constraint lets implementations construct entities, and IEntity ties TKey to the
    /// Id that the id-based delete, get and exists overloads use.
    /// </summary>
    public interface IRepository<TKey, TEntity> where TEntity : IEntity<TKey>, new()
    {
        Task CreateAsync(TEntity entity);
        Task CreateAsync(IList<TEntity> entities);

        Task UpdateAsync(TEntity entity);
        Task UpdateAsync(IList<TEntity> entities);

        Task DeleteAsync(TKey id);
        Task DeleteAsync(IList<TKey> idList);

        Task<TEntity> GetEntityAsync(TKey id);
        Task<TEntity> GetEntityAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        /// <summary>
        /// When no paging arguments are passed, a page index of 0 and a page size of 20 apply.
        /// </summary>
        Task<EntitySet<TEntity>> GetEntitySetAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, int pageIndex = 0, int pageSize = 20);
        Task<EntitySet<TEntity>> GetEntitySetAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery pageQuery);
        Task<List<TEntity>> GetEntitiesAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        Task<int> CountAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        Task<bool> ExistsAsync(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        Task<bool> ExistsAsync(TKey id);

        Task DeleteAllAsync();
        Task ResetSequenceAsync();

        Task<List<TResult>> GetEntitiesAsync<TResult>(string[] fields, System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        Task<List<TResult>> GetEntitiesAsync<TResult>(System.Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        Task CreateOrUpdateAsync(TEntity entity);
    }
}

/*
 * Declares the shared store contract in two layers: a non-generic part that initializes a store
 * from a SQLite connection and a set of items, and a generic part for entities derived from
 * BaseEntity with a parameterless constructor. The generic layer inherits the non-generic one, so
 * every typed service also exposes Initialize, and it adds CRUD, query-builder lookups, raw SQL
 * calls and EntityState-based tracking.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Interface
{
    public partial interface IBaseService
    {
        /// <summary>
        /// Synchronous; items arrive untyped, isAll defaults to true and the cancellation token to
        /// none.
        /// </summary>
        void Initialize(SQLiteConnection connection, IEnumerable<object> items, object queryParamater, bool isAll = true,
            CancellationToken cancellationToken = default);
    }

    public partial interface IBaseService<TKey, TEntity> : IBaseService where TEntity : BaseEntity<TKey>, new()
    {
        Task CreateAsync(TEntity entity);

        Task<TEntity> GetEntityAsync(TKey id);

        Task<TEntity> GetEntityAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        Task DeleteAsync(TKey id);
        Task DeleteAllAsync();

        Task UpdateAsync(TEntity entity, bool changeState = true);

        Task<List<TEntity>> GetEntitiesAsync(IEnumerable<TKey> ids);

        Task<List<TEntity>> GetEntitiesAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery page);
        
        
        Task<List<TEntity>> GetEntitiesByIdsAsync(List<TKey> keys, bool? isValid = null);
        
        /// <summary>
        /// TResult needs a parameterless constructor here, unlike QueryScalarsAsync and
        /// ExecuteScalarAsync.
        /// </summary>
        Task<List<TResult>> QueryAsync<TResult>(string sql, params object[] args) where TResult : new();
        
        Task<List<TResult>> QueryScalarsAsync<TResult>(string sql, params object[] args);

        Task<TResult> ExecuteScalarAsync<TResult>(string sql, params object[] args);

        Task CreateAsync(List<TEntity> entities);
        /// <summary>
        /// Filters by EntityState; the expression and the query builder are both optional.
        /// </summary>
        Task<List<TEntity>> GetStateEntitiesAsync(EntityState state, Expression<System.Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null);
        Task<int> GetStateCountAsync(EntityState state, Expression<System.Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null);
        Task<int> CountAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        /// <summary>
        /// The optional callback takes both the connection and an entity.
        /// </summary>
        Task SuccessStateAsync(List<TKey> keys, Action<SQLiteConnection, TEntity> action = null);
    }
}

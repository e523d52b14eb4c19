using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// This non-generic base lets services be handled without knowing their key or entity type.
    /// </summary>
    public interface IBaseService
    {
        /// <summary>
        /// isAll defaults to true. What isAll and queryParamater control depends on the
        /// implementation.
        /// </summary>
        void Initialize(SQLiteConnection connection, IEnumerable<object> items, object queryParamater, bool isAll = true, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// TEntity must derive from BaseEntity&lt;TKey&gt; and have a parameterless constructor so that
    /// rows can be materialised.
    /// </summary>
    public interface IBaseService<TKey, TEntity> : IBaseService where TEntity : BaseEntity<TKey>, new()
    {
        Task CreateAsync(TEntity entity);

        Task<TEntity> GetEntityAsync(TKey id);

        Task<TEntity> GetEntityAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        Task DeleteAsync(TKey id);

        Task DeleteAllAsync();

        /// <summary>
        /// changeState defaults to true. VisitAppService passes false when it updates rows directly
        /// on a connection.
        /// </summary>
        Task UpdateAsync(TEntity entity, bool changeState = true);

        Task<List<TEntity>> GetEntitiesAsync(IEnumerable<TKey> ids);

        Task<List<TEntity>> GetEntitiesAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery page);

        Task<List<TEntity>> GetEntitiesByIdsAsync(List<TKey> keys, bool? isValid = null);

        /// <summary>
        /// TResult needs a parameterless constructor, and the SQL column aliases must match its
        /// property names.
        /// </summary>
        Task<List<TResult>> QueryAsync<TResult>(string sql, params object[] args) where TResult : new();

        Task<List<TResult>> QueryScalarsAsync<TResult>(string sql, params object[] args);

        Task<TResult> ExecuteScalarAsync<TResult>(string sql, params object[] args);

        Task CreateAsync(List<TEntity> entities);

        /// <summary>
        /// Both filters are optional. A null value means no extra condition.
        /// </summary>
        Task<List<TEntity>> GetStateEntitiesAsync(EntityState state, Expression<Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null);

        Task<int> GetStateCountAsync(EntityState state, Expression<Func<TEntity, bool>> expression = null, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> queryAction = null);

        Task<int> CountAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        /// <summary>
        /// The optional action runs with the connection for each matching entity.
        /// </summary>
        Task SuccessStateAsync(List<TKey> keys, Action<SQLiteConnection, TEntity> action = null);
    }
}

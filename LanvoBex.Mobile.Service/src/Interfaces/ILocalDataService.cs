using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Generic contract over the local SQLite store. Entities must derive from BaseEntity with a
    /// long key and have a parameterless constructor. UpdateAsync by id passes the stored entity to
    /// an action that changes it in place; the other overload takes a whole entity. DeleteAsync
    /// removes every row matching the predicate, not a single row. RunAsync hands the caller a
    /// DbContextBase for async work, while RunTruncationAsync hands over a raw SQLiteConnection for
    /// synchronous statements and takes a cancellation token.
    /// </summary>
    public interface ILocalDataService
    {
        /// <summary>
        /// Search data.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="predicate">Query predicate.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<TEntity>> SearchAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Get detail by entity
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="ids">Key value.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<TEntity>> GetAsync<TEntity>(IEnumerable<long> ids, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Get detail by entity
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="id">Key value.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<TEntity> GetAsync<TEntity>(long id, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Get detail by predicate.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="predicate">Query predicate.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<TEntity> GetAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Insert data.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="entity">The entity model.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task InsertAsync<TEntity>(TEntity entity, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Update data.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="id">Key value.</param>
        /// <param name="action">Update predicate.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UpdateAsync<TEntity>(long id, Action<TEntity> action, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Update data.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="entity">Update predicate.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task UpdateAsync<TEntity>(TEntity entity, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Delete data.
        /// </summary>
        /// <typeparam name="TEntity">Generic database entity type.</typeparam>
        /// <param name="predicate">Delete predicate.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task DeleteAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new();

        /// <summary>
        /// Operate local database.
        /// </summary>
        /// <param name="action">Operate predicate.</param>
        Task RunAsync(Func<DbContextBase, Task> action);

        /// <summary>
        /// Operate local database.
        /// </summary>
        /// <param name="action">Operate action.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task RunTruncationAsync(Action<SQLiteConnection> action, CancellationToken cancellationToken = default);
    }
}

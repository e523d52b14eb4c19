/*
 * Provides generic read and write access to the local SQLite store for entities keyed by a long
 * Id, all through the one DbContextBase read from StoreRoom.Default when the service is created.
 * Reads build Table<TEntity>() queries. Inserts, updates and truncation run as lambdas inside
 * RunInTransactionAsync, so each write happens on a single connection within a transaction. The
 * update-by-id overload loads, changes and saves the row within one callback. RunAsync hands the
 * context itself to the caller for work this class does not wrap.
 */
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalDataService : ILocalDataService
    {
        /// <summary>
        /// Captured once at construction and used by every method, so a later reassignment of
        /// StoreRoom.Default.DbContext is not seen by an existing instance.
        /// </summary>
        private readonly Stores.ORM.DbContextBase _context = StoreRoom.Default.DbContext;

        /// <summary>
        /// 根据断言条件搜索数据
        /// </summary>
        /// <param name="predicate">断言条件</param>
        /// <returns></returns>
        public async Task<List<TEntity>> SearchAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new()
        {
            // The predicate is applied to the table query, and the results are gathered into a
            // list, which is empty when no row matches.
            return await _context.Table<TEntity>().Where(predicate).ToListAsync();
        }

        /// <summary>
        /// 根据Id列表统一获取数据
        /// </summary>
        /// <param name="ids">Id列表</param>
        /// <returns></returns>
        public async Task<List<TEntity>> GetAsync<TEntity>(IEnumerable<long> ids, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new()
        {
            // Builds an Id membership predicate and reuses SearchAsync, so ids {3, 7} returns the
            // rows with Id 3 or 7. A duplicated id does not duplicate rows, because each row
            // passes the filter at most once.
            return await SearchAsync<TEntity>(t => ids.Contains(t.Id), cancellationToken);
        }

        /// <summary>
        /// 获取实体数据
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns></returns>
        public async Task<TEntity> GetAsync<TEntity>(long id, CancellationToken cancellationToken = default)
            where TEntity : BaseEntity<long>, new()
        {
            // Returns null when no row has this Id, rather than throwing.
            return await _context.Table<TEntity>().FirstOrDefaultAsync(t => t.Id == id);
        }

        /// <summary>
        /// 根据断言条件获取第一条实体数据
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <param name="predicate">断言条件</param>
        /// <param name="cancellationToken">是否终止任务</param>
        /// <returns></returns>
        public async Task<TEntity> GetAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default) where TEntity : BaseEntity<long>, new()
        {
            // With several matches, no ordering is applied, so which row comes first is up to the
            // query.
            return await _context.Table<TEntity>().FirstOrDefaultAsync(predicate);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <param name="entity">实体数据</param>
        /// <param name="cancellationToken">是否终止任务</param>
        /// <returns>插入操作结果</returns>
        public async Task InsertAsync<TEntity>(TEntity entity, CancellationToken cancellationToken = default) where TEntity : BaseEntity<long>, new()
        {
            await _context.RunInTransactionAsync((connection =>
            {
                // InsertOrReplace writes by primary key, so an entity whose Id already exists
                // overwrites that row instead of failing, which makes this an upsert.
                connection.InsertOrReplace(entity);
            }));
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <param name="id">实体主键</param>
        /// <param name="action">更新数据处理</param>
        /// <param name="cancellationToken">是否终止任务</param>
        /// <returns>更新操作结果</returns>
        public async Task UpdateAsync<TEntity>(long id, Action<TEntity> action, CancellationToken cancellationToken = default) where TEntity : BaseEntity<long>, new()
        {
            await _context.RunInTransactionAsync((connection) =>
            {
                // The lookup, the caller's change and the save all happen on this one transaction
                // connection, so the row is read and written back together.
                var data = connection.Get<TEntity>(id);
                if (data is null)
                {
                    return;
                }
                // A null action leaves the loaded entity unchanged, but it is still written back
                // by Update below.
                action?.Invoke(data);
                connection.Update(data);
            });
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <param name="entity">实体数据</param>
        /// <param name="cancellationToken">是否终止任务</param>
        /// <returns>更新操作结果</returns>
        public async Task UpdateAsync<TEntity>(TEntity entity, CancellationToken cancellationToken = default) where TEntity : BaseEntity<long>, new()
        {
            await _context.RunInTransactionAsync((connection) =>
              {
                  // Update matches the row by the entity's primary key and does not insert one
                  // that is absent.
                  connection.Update(entity);
              });
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <typeparam name="TEntity">实体类型</typeparam>
        /// <param name="predicate">断言条件</param>
        /// <param name="cancellationToken">是否终止任务</param>
        /// <returns>删除操作结果</returns>
        public async Task DeleteAsync<TEntity>(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default) where TEntity : BaseEntity<long>, new()
        {
            // Deletes every row matching the predicate directly on the table, outside any
            // RunInTransactionAsync call.
            await _context.Table<TEntity>().DeleteAsync(predicate);
        }

        /// <summary>
        /// 执行一组数据库操作
        /// </summary>
        /// <param name="action">执行的操作</param>
        public async Task RunAsync(Func<Stores.ORM.DbContextBase, Task> action)
        {
            // Work done in action is not wrapped in a transaction here; this method completes when
            // the task returned by action does.
            await action.Invoke(_context);
        }

        /// <summary>
        /// Runs the caller's action on the transaction connection and then calls Commit on it
        /// before the callback returns; a null action leaves only the Commit call.
        /// </summary>
        public async Task RunTruncationAsync(Action<SQLiteConnection> action, CancellationToken cancellationToken = default)
        {
            await _context.RunInTransactionAsync(connection =>
            {
                //截断缓存
                action?.Invoke(connection);
                connection.Commit();
            });
        }
    }
}

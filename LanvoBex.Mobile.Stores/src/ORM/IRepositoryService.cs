using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 数据服务接口
    /// </summary>
    public interface IRepositoryService
    {
        /// <summary>
        /// Repository services reach the database through this shared context.
        /// </summary>
        DbContextBase DbContext { get; }
    }

    /// <summary>
    ///  数据服务接口
    /// </summary>
    /// <typeparam name="TKey">实体主键类型</typeparam>
    /// <typeparam name="TEntity">实体类型</typeparam>
    public interface IRepository<TKey, TEntity> where TEntity : IEntity<TKey>, new()
    {
        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        Task CreateAsync(TEntity entity);

        /// <summary>
        /// 创建多个实体
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns></returns>
        Task CreateAsync(IList<TEntity> entities);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        Task UpdateAsync(TEntity entity);

        /// <summary>
        /// 更新多个实体
        /// </summary>
        /// <param name="entities">实体对象集合</param>
        /// <returns></returns>
        Task UpdateAsync(IList<TEntity> entities);

        /// <summary>
        /// 根据主键删除实体
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns></returns>
        Task DeleteAsync(TKey id);

        /// <summary>
        /// 根据主键删除多个实体
        /// </summary>
        /// <param name="idList">实体主键集合</param>
        /// <returns></returns>
        Task DeleteAsync(IList<TKey> idList);

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns></returns>
        Task<TEntity> GetEntityAsync(TKey id);

        /// <summary>
        /// 根据条件查询返回第一条数据。
        /// <para>默认 : x => true </para>
        /// </summary>
        /// <param name="query">AsyncTableQuery(a=> a....) 调用linq表达式返回一个新的AsyncTableQuery</param>
        /// <returns></returns>
        Task<TEntity> GetEntityAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        /// <summary>
        /// 分页查询
        /// 返回pageIndex和pageSize条数据，但是也会执行CountAsync()
        /// </summary>
        /// <param name="query">linq表达式</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, int pageIndex = 0, int pageSize = 20);

        /// <summary>
        /// 分页查询
        /// 返回pageIndex和pageSize条数据，但是也会执行CountAsync()
        /// </summary>
        /// <param name="query">linq表达式</param>
        /// <param name="pageQuery">页容量条件</param>
        /// <returns></returns>
        Task<EntitySet<TEntity>> GetEntitySetAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query, PageQuery pageQuery);

        /// <summary>
        /// 根据条件获取实体集合
        /// </summary>
        /// <param name="query">linq表达式</param>
        /// <returns></returns>
        Task<List<TEntity>> GetEntitiesAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);


        /// <summary>
        /// 获取符合条件的结果数量
        /// </summary>
        /// <param name="query">linq表达式</param>
        /// <returns></returns>
        Task<int> CountAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        /// <summary>
        /// 查询是否方法
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        Task<bool> ExistsAsync(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        /// <summary>
        /// 存在查询
        /// </summary>
        /// <param name="id">Id所有默认主键都是Id</param>
        /// <returns></returns>
        Task<bool> ExistsAsync(TKey id);

        /// <summary>
        /// 删除表中所有数据
        /// </summary>
        /// <returns></returns>
        Task DeleteAllAsync();

        /// <summary>
        /// 重置自增键 Id
        /// </summary>
        /// <returns></returns>
        Task ResetSequenceAsync();

        /// <summary>
        /// Returns TResult instead of the entity, shaped by the given field list; TResult has no
        /// constructor constraint here.
        /// </summary>
        Task<List<TResult>> GetEntitiesAsync<TResult>(string[] fields, Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);

        /// <summary>
        /// Same as the overload above, but with no field list.
        /// </summary>
        Task<List<TResult>> GetEntitiesAsync<TResult>(Func<AsyncTableQuery<TEntity>, AsyncTableQuery<TEntity>> query);
        /// <summary>
        /// Insert-or-update in a single call; as with every method here, the entity must implement
        /// IEntity and have a parameterless constructor.
        /// </summary>
        Task CreateOrUpdateAsync(TEntity entity);
    }
}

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
    public partial interface IRepositoryService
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
    public partial interface IRepository<TKey, TEntity> where TEntity : IEntity<TKey>, new()
    {
    }
}

/*
 * Adds key-based bulk removal to the generic service: BeachDelete passes a key list and the Id
 * column name to the connection's BeachDelete extension, while KeepDataStateQuery narrows a table
 * query to rows passing KeepDataStateExpression whose Id is among the given keys.
 */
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
    public partial class BaseService<TKey, TEntity> : IBaseService<TKey, TEntity>
        where TKey : IComparable<TKey>, IEquatable<TKey>
        where TEntity : BaseEntity<TKey>, new()
    {




        #region 初始化


        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="keys"></param>
        public void BeachDelete(SQLiteConnection connection, List<TKey> keys)
        {
            // nameof resolves to the property name Id at compile time, so the extension is told to
            // match rows on that column by name.
            connection.BeachDelete<TKey, TEntity, TKey>(keys, nameof(BaseEntity<TKey>.Id));
        }
        #endregion

        private TableQuery<TEntity> KeepDataStateQuery(TableQuery<TEntity> query, List<TKey> keys)
        {
            query = query.Where(KeepDataStateExpression);
            // The two Where calls combine as AND; with an empty keys list no row can match.
            return query.Where(m => keys.Contains(m.Id));
        }
    }
}

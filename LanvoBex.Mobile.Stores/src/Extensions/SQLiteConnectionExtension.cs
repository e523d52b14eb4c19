/*
 * Extension methods on sqlite-net's SQLiteConnection and TableQuery give the store layer one set
 * of calls for reading and writing BaseEntity rows. Most reads start from GetQuery, which opens
 * Table<TEntity>(), and Query, which passes that query to a caller delegate; the result is then
 * listed, counted, paged or cut to one row. Key-list reads and deletes split their keys into
 * batches of at most 990 so each statement stays under SQLite's host-parameter limit. Writes stamp
 * CreateTime/ModifyTime and the local change State. Other helpers build raw SQL from the mapped
 * table name, caller where text and positional parameters.
 */
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Dto;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Common;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static partial class SQLiteConnectionExtension
    {
        #region private
        /// <summary>
        /// Shortcut for long-keyed entities; it forwards to the two-key overload below.
        /// </summary>
        public static TableQuery<TEntity> WhereIf<TEntity>(this TableQuery<TEntity> @this
                                , bool @if
                                , Expression<Func<TEntity, bool>> @where)
            where TEntity : BaseEntity<long>, new() => @this.WhereIf<long, TEntity>(@if, @where);
        /// <summary>
        /// Adds a filter only when the flag is true, so optional conditions can be chained without
        /// breaking the fluent query.
        /// </summary>
        public static TableQuery<TEntity> WhereIf<TKey, TEntity>(this TableQuery<TEntity> @this
                                , bool @if
                                , Expression<Func<TEntity, bool>> @where)
            where TEntity : BaseEntity<TKey>, new()
        {
            // When @if is false, the query is returned untouched and the expression is never
            // evaluated or translated.
            if (@if)
            {
                // TableQuery.Where returns a new query instead of changing the existing one, so
                // the result must be assigned back or the filter is lost.
                @this = @this.Where(@where);
            }
            return @this;
        }
        /// <summary>
        /// insert单表数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity">为空抛异常哦</param>
        public static void Create<TEntity>(this SQLiteConnection @this
                                    , TEntity entity
                                    , bool changeState = true)
            where TEntity : BaseEntity<long>, new()
        {
            // With changeState false, the entity's State is left as the caller set it; only the
            // timestamps are still written.
            if (changeState)
            {
                // 设置本地改动状态
                entity.SetLocalCreateState(true);
            }
            // 建立时间
            entity.CreateTime = entity.ModifyTime = DateTime.Now;
            // Resolves to sqlite-net's own Insert because instance methods take precedence over
            // extensions, so this does not recurse. CreateTime and ModifyTime receive the same
            // DateTime.Now value.
            @this.Insert(entity);
        }
        /// <summary>
        /// 更新单表数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity">为空抛异常哦</param>
        public static void Update<TEntity>(this SQLiteConnection @this, TEntity entity, bool changeState = true) where TEntity : BaseEntity<long>, new()
        {
            // An Added row stays Added, so a row that was never uploaded is not turned into an
            // edit. Every other State, including Default, becomes Edit.
            if (changeState)
            {
                // 修改状态
                entity.State = entity.State == EntityState.Added ? EntityState.Added : EntityState.Edit;
            }
            // 处理更新实体
            entity.ModifyTime = DateTime.Now;
            // Calls the connection's own Update(object), not this extension, because the instance
            // method wins overload resolution.
            @this.Update(entity);
        }
        /// <summary>
        /// Deletes rows whose fieldName column matches any of the keys. It runs one parameterised
        /// "in (...)" statement per batch, and each key is passed as a parameter rather than
        /// written into the SQL text.
        /// </summary>
        public static void BeachDelete<TKey, TEntity, TResult>(this SQLiteConnection connection
                                                    , List<TResult> keys
                                                    , string fieldName = "Id")
            where TEntity : BaseEntity<TKey>
        {
            // Duplicates are removed first, so repeated keys do not use parameter slots or create
            // extra batches.
            keys = keys.Distinct().ToList();
            var count = keys.Count;
            // An empty key list returns without touching the database.
            if (count == 0)
            {
                return;
            }
            // not support in() sql error, because must less than 999
            var tableName = connection.GetMapping<TEntity>().TableName;
            // Batch size for placeholders in one statement.
            var insertCount = 990;
            // 分批次查询
            var pageCount = count / insertCount + (count % insertCount == 0 ? 0 : 1);
            for (int i = 0; i < pageCount; i++)
            {
                // Skip/Take on the already distinct list gives the i-th slice; the last slice may
                // be shorter.
                var pageKeys = keys.Skip(i * insertCount).Take(insertCount).ToList();
                // One "?" per key in the slice, so the placeholder count always matches the
                // argument array passed next.
                var sql = "delete from " + tableName + " where " + fieldName + " in (" + string.Join(",", pageKeys.Select(r => "?")) + ")";
                // Keys are boxed to object because Execute takes a params object array.
                var deleteCount = connection.Execute(sql, pageKeys.Select(r => (object)r).ToArray());
            }
        }
        /// <summary>
        /// Overload for long-keyed entities with any key value type.
        /// </summary>
        public static void BeachDelete<TEntity, TResult>(this SQLiteConnection connection
                                            , List<TResult> keys
                                            , string fieldName = "Id") where TEntity : BaseEntity<long>
            => BeachDelete<long, TEntity, TResult>(connection, keys, fieldName);
        /// <summary>
        /// Overload for the common case: long keys on a long-keyed entity.
        /// </summary>
        public static void BeachDelete<TEntity>(this SQLiteConnection connection
                                            , List<long> keys
                                            , string fieldName = "Id") where TEntity : BaseEntity<long>
            => BeachDelete<long, TEntity, long>(connection, keys, fieldName);
        /// <summary>
        /// Bulk insert that always marks entities as locally created. Unlike the single-entity
        /// Create, it has no changeState switch.
        /// </summary>
        public static void Create<TEntity>(this SQLiteConnection @this
                                    , List<TEntity> entities)
                                    where TEntity : BaseEntity<long>, new()
        {
            // 处理更新实体 
            entities.ForEach(entity =>
            {
                // 设置本地改动状态
                entity.SetLocalCreateState(true);
                // DateTime.Now is read once per entity, so rows in one call can carry slightly
                // different times.
                entity.CreateTime = entity.ModifyTime = DateTime.Now;
            });
            // runInTransaction false means this call does not wrap the inserts itself; a caller
            // that needs all-or-nothing behaviour must open the transaction around it.
            @this.InsertAll(entities, runInTransaction: false);
        }
        /// <summary>
        /// Starts from the whole mapped table and applies one filter expression.
        /// </summary>
        public static TableQuery<TEntity> Where<TEntity>(this SQLiteConnection @this
                                           , Expression<Func<TEntity, bool>> @where)
                                           where TEntity : BaseEntity<long>, new()
            => @this.Table<TEntity>().Where(@where);
        /// <summary>
        /// Private entry point for all table queries on long-keyed entities.
        /// </summary>
        static TableQuery<TEntity> GetQuery<TEntity>(this SQLiteConnection @this)
            where TEntity : BaseEntity<long>, new()
                            => GetQuery<long, TEntity>(@this);
        /// <summary>
        /// Returns an unfiltered TableQuery; nothing is executed until the query is listed or
        /// counted.
        /// </summary>
        static TableQuery<TEntity> GetQuery<TKey, TEntity>(this SQLiteConnection @this)
            where TEntity : BaseEntity<TKey>, new()
        {
            return @this.Table<TEntity>();
        }
        /// <summary>
        /// Long-key shortcut for Query below.
        /// </summary>
        public static TableQuery<TEntity> Query<TEntity>(this SQLiteConnection @this
                                                , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                                where TEntity : BaseEntity<long>, new()
                                                => Query<long, TEntity>(@this, query);
        /// <summary>
        /// Builds the base table query and lets the caller delegate add filters, ordering or
        /// paging. Whatever the delegate returns is passed back as the query.
        /// </summary>
        public static TableQuery<TEntity> Query<TKey, TEntity>(this SQLiteConnection @this
                                                , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                                where TEntity : BaseEntity<TKey>, new()
        {
            // The TKey type argument only satisfies the BaseEntity<TKey> constraint; the query
            // itself is the same Table<TEntity>().
            var q = @this.GetQuery<TKey, TEntity>();
            return query(q);
        }
        /// <summary>
        /// Long-key shortcut: runs the delegate-shaped query and lists the rows.
        /// </summary>
        public static List<TEntity> GetEntities<TEntity>(this SQLiteConnection @this
                                        , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                        where TEntity : BaseEntity<long>, new()
                                        => GetEntities<long, TEntity>(@this, query);
        /// <summary>
        /// ToList runs the query that Query built, so the delegate's filters become SQL before rows
        /// are loaded.
        /// </summary>
        public static List<TEntity> GetEntities<TKey, TEntity>(this SQLiteConnection @this
                                        , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                        where TEntity : BaseEntity<TKey>, new()
        {
            var q = @this.Query<TKey, TEntity>(query);
            return q.ToList();
        }
        /// <summary>
        /// Loads every row of the table, with no filter.
        /// </summary>
        public static List<TEntity> GetEntities<TEntity>(this SQLiteConnection @this)
                                where TEntity : BaseEntity<long>, new()
        {
            var q = @this.GetQuery<TEntity>();
            return q.ToList();
        }
        /// <summary>
        /// sqlite-net Find looks the row up by primary key and returns null when none matches.
        /// </summary>
        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this
                                                    , long id)
                                                    where TEntity : BaseEntity<long>, new()
                                        => @this.Find<TEntity>(id);
        /// <summary>
        /// Unpacks PageQuery into the index/size overload below.
        /// </summary>
        public static EntitySet<TEntity> GetEntitySet<TEntity>(this SQLiteConnection @this
                                                    , Func<TableQuery<TEntity>, TableQuery<TEntity>> query
                                                    , PageQuery pageQuery)
                                                    where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
                throw new ArgumentNullException("query");
            return @this.GetEntitySet<TEntity>(query, pageQuery.PageIndex, pageQuery.PageSize);
        }
        /// <summary>
        /// Returns one page plus the total match count. The query runs twice: once for the page and
        /// once for the count.
        /// </summary>
        public static EntitySet<TEntity> GetEntitySet<TEntity>(this SQLiteConnection @this
                                                    , Func<TableQuery<TEntity>, TableQuery<TEntity>> query
                                                    , int pageIndex = 0
                                                    , int pageSize = 20)
                                                    where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
                throw new ArgumentNullException("query");
            // The caller's delegate shapes the query before paging is applied.
            var q = @this.Query<TEntity>(query);
            // 获取数据实体
            var entities = q.Skip((pageIndex - 1) * pageSize)
                            .Take(pageSize)
                            .ToList();
            // The count is taken on q without Skip/Take, so it is the total across all pages, not
            // the page length.
            return new EntitySet<TEntity>(pageSize, pageIndex, q.Count(), entities);
        }
        /// <summary>
        /// Returns the first matching row, or null when the shaped query finds nothing.
        /// </summary>
        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this
                                            , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                            where TEntity : BaseEntity<long>, new()
        {
            // A null delegate is rejected before any query is built.
            if (query == null)
                throw new ArgumentNullException("query");
            var q = @this.Query<TEntity>(query);
            // 获取数据实体
            return q.FirstOrDefault();
        }
        /// <summary>
        /// Same as the delegate form, but takes a single filter expression.
        /// </summary>
        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this
                                            , Expression<Func<TEntity, bool>> where)
                                            where TEntity : BaseEntity<long>, new()
                                            => @this.Table<TEntity>().Where(where).FirstOrDefault();
        /// <summary>
        /// Runs a SQL count over the shaped query without loading rows.
        /// </summary>
        public static int Count<TEntity>(this SQLiteConnection @this
                                            , Func<TableQuery<TEntity>, TableQuery<TEntity>> query)
                                            where TEntity : BaseEntity<long>, new()
        {
            // A null delegate is rejected here rather than failing inside Query.
            if (query == null)
                throw new ArgumentNullException("query");
            var q = @this.Query<TEntity>(query);
            // 获取数据实体
            return q.Count();
        }
        /// <summary>
        /// 删除单表数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="id"></param>
        public static void Delete<TEntity>(this SQLiteConnection @this, long id)
            where TEntity : BaseEntity<long>, new()
        {
            // Resolves to the connection's own Delete<T>(object primaryKey), because the instance
            // method is preferred over this extension.
            @this.Delete<TEntity>(id);
        }
        /// <summary>
        /// 批量删除单表数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="id"></param>
        public static void Delete<TEntity>(this SQLiteConnection @this, List<long> idList)
                                                where TEntity : BaseEntity<long>, new()
        {
            // 空数据，抛异常
            if (idList?.Count == 0)
            {
                // Raised only for an empty list.
                throw new ArgumentNullException("idList");
            }
            // 循环逐一删除
            foreach (var id in idList)
            {
                // Each id is deleted with its own statement; there is no batching or transaction
                // in this loop.
                @this.Delete<TEntity>(id);
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        public static void DeleteAll<TEntity>(this SQLiteConnection @this, bool reset = true) where TEntity : class, new()
        {
            // 删除数据
            @this.DeleteAll<TEntity>();
            // 重置主键
            if (reset) @this.ResetSequence<TEntity>();
        }
        /// <summary>
        /// 重置主键值
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        public static void ResetSequence<TEntity>(this SQLiteConnection @this) where TEntity : class, new()
        {
            // The mapping provides the table name that SQLite uses as the key in its sequence
            // table.
            var table = @this.GetMapping<TEntity>();
            // Removing the table's row from SQLITE_SEQUENCE makes the next AUTOINCREMENT id start
            // over. The name is passed as a parameter.
            @this.Execute($"DELETE FROM SQLITE_SEQUENCE WHERE name=?;", table.TableName);
        }
        /// <summary>
        /// Counts every row in the table.
        /// </summary>
        public static int Count<TEntity>(this SQLiteConnection @this)
            where TEntity : BaseEntity<long>, new()
        {
            return @this.GetQuery<TEntity>().Count();
        }
        /// <summary>
        /// Reads the table name from sqlite-net's mapping for TEntity; TKey is only used by the
        /// constraint.
        /// </summary>
        public static string TableName<TEntity, TKey>(this SQLiteConnection @this)
            where TEntity : BaseEntity<TKey>, new()
        {
            var tableName = @this.GetMapping<TEntity>().TableName;
            return tableName;
        }
        /// <summary>
        /// Reads entities for a key list in batches. The delegate receives each batch and must turn
        /// it into a filter. queryParaCount reserves parameter slots that the delegate's own
        /// conditions use, so a batch plus those conditions stays within 990.
        /// </summary>
        public static List<TEntity> GetEntities<TKey, TEntity, TPara>(this SQLiteConnection @this
                                                        , List<TPara> keys
                                                        , Func<TableQuery<TEntity>, List<TPara>, TableQuery<TEntity>> query
                                                        , bool? isValid = null
                                                        , int queryParaCount = 0)
                                                        where TEntity : BaseEntity<TKey>, new()
        {
            // The result list is filled in batch order.
            var entities = new List<TEntity>();
            // An empty key list returns an empty list without querying.
            if (keys?.Count == 0)
                return entities;

            // Duplicate keys are removed before batching; rows themselves are not de-duplicated
            // afterwards.
            keys = keys.Distinct().ToList();
            var totalCount = keys.Count;

            // The IsValid filter, when requested, uses one more parameter, so it is counted with
            // the caller's extra conditions.
            var conditionCount = queryParaCount + (isValid != null ? 1 : 0);
            // For example, queryParaCount 2 with isValid set gives 3 reserved slots, so 987 keys
            // per batch.
            var limitSqlParaCount = 990 - conditionCount;

            // Ceiling division: 1000 keys at 987 per batch gives 2 batches of 987 and 13.
            var pageCount = totalCount / limitSqlParaCount + (totalCount % limitSqlParaCount == 0 ? 0 : 1);
            // 分批次查询
            for (int i = 0; i < pageCount; i++)
            {
                // Each page is a fresh slice passed to the delegate, which usually writes it as an
                // "in" list.
                var pageKeys = keys.Skip(i * limitSqlParaCount).Take(limitSqlParaCount).ToList();
                // 执行查询
                var q = @this.GetQuery<TKey, TEntity>();
                // A fresh base query is built for each batch so filters from an earlier batch do
                // not pile up. The IsValid condition is added only when isValid has a value.
                q = query(q, pageKeys).WhereIf<TKey, TEntity>(isValid != null, r => r.IsValid == isValid.Value);
                // Each batch runs as its own SELECT.
                var pageEntities = q.ToList();
                // 集合添加
                entities.AddRange(pageEntities);
            }
            // 返回结果
            return entities;
        }
        /// <summary>
        /// Long-key shortcut that reads entities by primary key.
        /// </summary>
        public static List<TEntity> GetEntitiesByIds<TEntity>(this SQLiteConnection @this
                                                        , List<long> keys
                                                        , bool? isValid = null)
                                                        where TEntity : BaseEntity<long>, new()
                                                        => @this.GetEntitiesByIds<long, TEntity>(keys, isValid);
        /// <summary>
        /// Uses GetEntities with a Contains filter on Id, which sqlite-net turns into an "in" list
        /// of parameters. No extra conditions are reserved besides the IsValid one.
        /// </summary>
        public static List<TEntity> GetEntitiesByIds<TKey, TEntity>(this SQLiteConnection @this
                                                        , List<TKey> keys
                                                        , bool? isValid = null)
                                                        where TEntity : BaseEntity<TKey>, new()
                                                        => @this.GetEntities<TKey, TEntity, TKey>
                                                        (keys
                                                        , (query, para) => query.Where(r => para.Contains(r.Id))
                                                        , isValid);
        /// <summary>
        /// Long-key shortcut where the key value type can differ from the entity key, e.g. matching
        /// on a foreign-key column.
        /// </summary>
        public static List<TEntity> GetEntities<TEntity, TResult>(this SQLiteConnection @this
                                                        , List<TResult> keys
                                                        , Func<TableQuery<TEntity>, List<TResult>, TableQuery<TEntity>> query
                                                        , bool? isValid = null
                                                        , int queryParaCount = 0)
                                                        where TEntity : BaseEntity<long>, new()
                                                        => @this.GetEntities<long, TEntity, TResult>(keys, query, isValid, queryParaCount);
        /// <summary>
        /// The where text is inserted as written, so its "?" placeholders must match the order of
        /// parameters.
        /// </summary>
        public static long Count<TEntity>(this SQLiteConnection @this, string where, List<object> parameters)
                                                        where TEntity : BaseEntity<long>, new()
        {
            // Table name comes from the mapping of the long-keyed entity.
            var tableName = @this.TableName<TEntity, long>();
            return @this.ExecuteScalar<long>("select count(1) from " + tableName + " where " + where + " ", parameters.ToArray());
        }
        /// <summary>
        /// Counts rows whose State is not Default, optionally narrowed by extra where text.
        /// </summary>
        public static int UnUploadCount<TEntity, TKey>(this SQLiteConnection @this, string where = null, List<object> parameters = null)
                                                        where TEntity : BaseEntity<TKey>, new()
        {
            var tableName = @this.TableName<TEntity, TKey>();
            // A null list is replaced so the State parameter can be added.
            if (parameters == null)
            {
                parameters = new List<object>();
            }
            // The State condition goes after any caller condition, and its parameter is added
            // last, so placeholder order matches parameter order. A list supplied by the caller
            // gains this extra element.
            var prefixSql = " State <> ?  ";
            parameters.Add((int)EntityState.Default);
            where = where.IsNull() ? prefixSql
                                    : where + " and " + prefixSql;
            // When IsNull() reports no caller where text, only the State condition is used.
            return @this.ExecuteScalar<int>("select count(1) from " + tableName + " where " + where + " ", parameters.ToArray());
        }
        /// <summary>
        /// Long-key shortcut returning one column's values for matching rows.
        /// </summary>
        public static List<T> GetScalars<TEntity, T>(this SQLiteConnection @this, string where, List<object> parameters, string field = "Id")
        where TEntity : BaseEntity<long>, new()
        where T : struct => @this.GetScalars<TEntity, long, T>(where, parameters, field);
        /// <summary>
        /// Returns the first value, or default(T) such as 0 when no row matches.
        /// </summary>
        public static T GetScalar<TEntity, T>(this SQLiteConnection @this, string where, List<object> parameters, string field = "Id")
        where TEntity : BaseEntity<long>, new()
        where T : struct => @this.GetScalars<TEntity, long, T>(where, parameters, field).FirstOrDefault();
        /// <summary>
        /// QueryScalars reads the first column of each row. field selects that column, "Id" by
        /// default, and the where text is required because "where" is always written.
        /// </summary>
        public static List<T> GetScalars<TEntity, Key, T>(this SQLiteConnection @this, string where, List<object> parameters, string field = "Id")
                                                where TEntity : BaseEntity<Key>, new()
                                                where T : struct
        {
            // T is constrained to struct, so field must map to a value type such as a number.
            var tableName = @this.TableName<TEntity, Key>();
            // Values come back in the order SQLite returns the rows; no ordering is added.
            var result = @this.QueryScalars<T>("select " + field + " from " + tableName + " where " + where + " ", parameters.ToArray());
            return result;
        }
        /// <summary>
        /// 批量修改IsValid
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <param name="keys"></param>
        /// <param name="isValid"></param>
        /// <param name="field"></param>
        public static void UpdateIsValidByIds<TEntity>(this SQLiteConnection @this
                                            , List<long> keys
                                            , bool isValid
                                            , string field = "Id")
                                            where TEntity : BaseEntity<long>, new()
        {
            // Only the IsValid column is set.
            var fields = new List<string>() { "IsValid" };
            // One "?" per key in a single statement; keys are not split into batches here.
            var where = " " + field + " in(" + string.Join(",", keys.Select(r => "?")) + ")";
            // The IsValid value comes first because the set placeholder appears before the where
            // placeholders; it is written as 1 or 0.
            var prameters = new List<object>() { (isValid ? 1 : 0) };
            // Keys follow in the same order as their placeholders.
            prameters.AddRange(keys.Select(r => (object)r).ToList());
            @this.BeachUpdate<TEntity, long>(fields, where, prameters);
        }
        /// <summary>
        /// Sets each listed field from a parameter. prameters must hold the set values first, in
        /// updateFields order, then the where values.
        /// </summary>
        public static void BeachUpdate<TEntity, Key>(this SQLiteConnection @this
                                            , List<string> updateFields
                , string where, List<object> prameters) where TEntity : BaseEntity<Key>, new() where Key : struct
        {
            // The table name is taken from the mapping, not from the caller.
            var tableName = @this.TableName<TEntity, Key>();
            var updateParas = updateFields.Select(r => " " + r + " = ?").ToList();
            // When IsNull() reports no where text, no where clause is added and every row in the
            // table is updated.
            var sql = "update " + tableName + " set " + String.Join(",", updateParas) + " " +
                                        (where.IsNull() ? "" : "where " + where + "");
            @this.Execute(sql, prameters.ToArray());
        }
        /// <summary>
        /// Deletes rows matching raw where text.
        /// </summary>
        public static void Delete<TEntity, Key>(this SQLiteConnection @this
            , string where, List<object> prameters)
                                where TEntity : BaseEntity<Key>, new()
                                where Key : struct
        {
            // Same table lookup as BeachUpdate.
            var tableName = @this.TableName<TEntity, Key>();
            // As in BeachUpdate, when where is reported null the statement has no condition and
            // deletes the whole table.
            var sql = "delete from " + tableName + " " +
                                        (where.IsNull() ? "" : "where " + where + "");
            @this.Execute(sql, prameters.ToArray());
        }
        /// <summary>
        /// Selects the listed columns and lets sqlite-net map each result column onto a Result
        /// property with the same name.
        /// </summary>
        public static List<Result> GetQueryResult<TEntity, Result>(this SQLiteConnection @this
                        , List<string> select
                        , string where, List<object> parameters)
                        where TEntity : BaseEntity<long>, new()
                        where Result : new()
        {
            // The where clause is always written, so where must not be empty.
            var tableName = @this.TableName<TEntity, long>();
            return @this.Query<Result>("select " + string.Join(",", select) + " from " + tableName + " where " + where + " ", parameters.ToArray());
        }
        /// <summary>
        /// Runs caller SQL as written and maps its columns onto Result.
        /// </summary>
        public static List<Result> QueryResult<Result>(this SQLiteConnection @this
                        , string sql, List<object> parameters)
                        where Result : new()
        {
            // Parameters bind to the SQL's "?" placeholders in list order.
            return @this.Query<Result>(sql, parameters.ToArray());
        }
        /// <summary>
        /// Ids of rows whose State is not Default, i.e. local changes not yet reset to Default.
        /// </summary>
        public static List<Key> GetUnUploadIds<TEntity, Key>(this SQLiteConnection @this)
                        where TEntity : BaseEntity<Key>, new() where Key : struct
        {
            // The Id column is read as Key, so Key must match the stored id type.
            var existUnUploads = @this.GetScalars<TEntity, Key, Key>(" State <> ?", new List<object> { (int)EntityState.Default }, "Id");
            return existUnUploads;
        }
        /// <summary>
        /// Customer ids with pending local changes.
        /// </summary>
        public static List<long> GetUnUploadCustIds(this SQLiteConnection @this)
        {
            var existUnUploads = @this.GetUnUploadIds<CustomerEntity, long>();
            return existUnUploads;
        }
        /// <summary>
        /// Keeps the queried customer ids that have no pending local change.
        /// </summary>
        public static List<long> GetUnChangeCustIds(this SQLiteConnection @this, List<long> queryCustIds)
        {
            // Reads all pending customer ids in one query.
            var existUnUploads = @this.GetUnUploadCustIds();
            // For example, pending ids [2, 5] and query [1, 2, 3] intersect to [2].
            var intersctIds = existUnUploads.Intersect(queryCustIds).ToList();
            // The query ids minus [2] leave [1, 3]. Except also removes duplicate ids from the
            // result.
            var unChangeCustIds = queryCustIds.Except(intersctIds).ToList();// have unsave ,not unchange
            return unChangeCustIds;
        }

        /// <summary>
        /// Fills the extended product-line fields on products that have a ProdLineId but no
        /// ExtProdLineId yet, taking them from ExtProdLineShipEntity rows with the same ProdLineId.
        /// </summary>
        public static void ProcessExtProline(this SQLiteConnection @this)
        {
            // The filter ExtProdLineId == 0 && ProdLineId > 0 selects products not yet mapped.
            var prodlines = @this.GetEntities<ProductEntity>(query => query.Where(r => r.ExtProdLineId == 0 && r.ProdLineId > 0));// 加载未处理扩展条码产品
            // Stops early when no product needs mapping.
            if (prodlines == null || prodlines.Count == 0)
                return;
            // ProdLineId > 0 in the filter means .Value has a value here; repeated ids are removed
            // later by GetEntities.
            var prodlineIds = prodlines.Select(r => r.ProdLineId.Value).ToList();
            // Lookups run in batches through GetEntities. When several ship rows share a
            // ProdLineId, the first one returned is used, and the result is keyed by ProdLineId
            // for the loop below.
            var exitProdlines = @this.GetEntities<ExtProdLineShipEntity, long>(prodlineIds, (query, pageKeys) => query.Where(r => pageKeys.Contains(r.ProdLineId)))
                                            .GroupBy(r => r.ProdLineId)
                                            .Select(r => new
                                            {
                                                ProdLineId = r.Key,
                                                ExtProdLineId = r.First().ExtProdLineId,
                                                ExtProdLineName = r.First().ExtProdLineName,
                                                ExtProdLineCode = r.First().ExtProdLineCode
                                            })
                                            .ToDictionary(r => r.ProdLineId);
            // Products whose line has no ship row are left unchanged and keep ExtProdLineId 0.
            foreach (var prod in prodlines)
            {
                // The dictionary lookup avoids a query per product.
                if (exitProdlines.ContainsKey(prod.ProdLineId.Value))
                {
                    // Copies the three extended fields from the chosen ship row.
                    var map = exitProdlines[prod.ProdLineId.Value];
                    prod.ExtProdLineId = map.ExtProdLineId;
                    prod.ExtProdLineName = map.ExtProdLineName;
                    prod.ExtProdLineCode = map.ExtProdLineCode;
                    // Calls the connection's own Update(object), since it beats the extension in
                    // overload resolution, so State and ModifyTime are not changed here. Each
                    // product is written with its own statement.
                    @this.Update(prod);// 循环更新数据
                }
            }
        }
        #endregion
        #region sede
        /// <summary>
        /// Rebuilds stock rows from order rows. Each non-empty list first deletes rows for every id
        /// in sedoIds, then inserts the mapped copies. Headers are matched on Id and details on
        /// BillId.
        /// </summary>
        public static void StockWater(this SQLiteConnection conn, List<long> sedoIds, List<SedoOrderEntity> sedoOrders = null, List<SedoOrderDetailEntity> sedoOrderDetails = null)
        {
            // A null or empty order list skips both the header delete and the header insert.
            if (sedoOrders?.Count > 0)
            {
                // Only the listed columns are copied into each stock header; it keeps the order's
                // Id.
                var sedoStocks = sedoOrders.Select(r => new SedoStockEntity
                {
                    Id = r.Id,
                    CompanyId = r.CompanyId,
                    DistributorId = r.DistributorId,
                    DistributorContractId = r.DistributorContractId,
                    StatusId = r.StatusId,
                    CreateTime = r.CreateTime == DateTime.MinValue ? DateTime.Now : r.CreateTime//时间格式转换
                }).ToList();
                // Deletes headers by Id using sedoIds, which can differ from the orders being
                // inserted.
                conn.BeachDelete<SedoStockEntity, long>(sedoIds);
                // As in Create, no transaction is opened here.
                conn.InsertAll(sedoStocks, runInTransaction: false);
            }
            // Details are handled independently of headers, so either list can be supplied alone.
            if (sedoOrderDetails?.Count > 0)
            {
                // An unset CreateTime (DateTime.MinValue) is replaced with the current time, as
                // for headers.
                var sedoStockDetails = sedoOrderDetails.Select(r => new SedoStockDetailEntity
                {
                    BillId = r.BillId,
                    WareHouseId = r.WareHouseId,
                    ProdId = r.ProdId,
                    ChangeQty = r.ChangeQty,
                    CreateTime = r.CreateTime == DateTime.MinValue ? DateTime.Now : r.CreateTime
                }).ToList();
                // Details are deleted by their BillId column, which refers to the order id.
                conn.BeachDelete<SedoStockDetailEntity, long>(sedoIds, "BillId");
                // New detail rows are inserted without their own transaction.
                conn.InsertAll(sedoStockDetails, runInTransaction: false);
            }
        }
        #endregion       
    }
}

using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Common;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class SQLiteConnectionExtension
    {

        /// <summary>
        /// 延伸方法-附加Where条件如果if成立
        /// </summary>
        /// <param name="this"></param>
        /// <param name="if">条件</param>
        /// <param name="where">linq条件</param>
        /// <returns></returns>
        public static TableQuery<TEntity> WhereIf<TEntity>(this TableQuery<TEntity> @this, bool @if, Expression<Func<TEntity, bool>> @where) where TEntity : BaseEntity<long>, new()
            => WhereIf<long, TEntity>(@this, @if, @where);
        /// <summary>
        /// The TKey overload lets callers whose entities use a non-long key reuse the same
        /// conditional filter.
        /// </summary>
        public static TableQuery<TEntity> WhereIf<TKey, TEntity>(this TableQuery<TEntity> @this, bool @if, Expression<Func<TEntity, bool>> @where) where TEntity : BaseEntity<TKey>, new()
        {
            // When the condition is false, the query is returned unchanged and the where
            // expression is never applied.
            if (@if)
            {
                @this = @this.Where(where);
            }
            return @this;
        }


        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="this"></param>
        public static void Create<TEntity>(this SQLiteConnection @this, TEntity entity,bool changeState=true) where TEntity : BaseEntity<long>, new()
        {
            // With changeState false, the entity keeps the state it already has. This is used when
            // storing rows that came from the server.
            if (changeState)
            {
                entity.SetLocalCreateState(true);
            }
            // CreateTime and ModifyTime are set to the same moment. Any CreateTime the caller
            // assigned is overwritten.
            entity.CreateTime = entity.ModifyTime = DateTime.Now; ;
            @this.Insert(entity);
        }

        public static void Update<TEntity>(this SQLiteConnection @this, TEntity entity, bool changeState = true) where TEntity : BaseEntity<long>, new()
        {
            if (changeState)
            {
                // A row that is still Added stays Added, so that a record created offline and
                // edited before upload is still sent as a create, not as an update.
                entity.State = entity.State == EntityState.Added? EntityState.Added: EntityState.Modified;
            }
            entity.ModifyTime = DateTime.Now;
            @this.Update(entity);
        }

        public static void BeachDelete<TEntity,TResult>(this SQLiteConnection connection,List<TResult> keys,String fieldName="Id") where TEntity : BaseEntity<long> {
            BeachDelete<long, TEntity, TResult>(connection, keys, fieldName);
        }
        public static void BeachDelete<TKey, TEntity,TResult>(this SQLiteConnection connection, List<TResult> keys, String fieldName = "Id") where TEntity : BaseEntity<TKey>
        {
            // Duplicates are dropped first, so the same key never uses two placeholders. An empty
            // list returns before any SQL is built, because "in ()" would not be valid.
            keys = keys.Distinct().ToList();
            var keyCount = keys.Count;
            if (keyCount == 0)
            {
                return;
            }

            var tableMapping =connection.GetMapping<TEntity>(CreateFlags.None);
            var tableName = tableMapping.TableName;
            var maxQueryCount = 990;
            // Keys go into one "in (...)" list per page, at most 990 placeholders each, to stay
            // under SQLite's common limit of 999 bound parameters per statement. For example, 2000
            // keys give 2000/990 = 2, plus 1 for the remainder of 20, so three deletes of 990, 990
            // and 20 keys.
            var pageCount = keyCount / maxQueryCount + (keyCount % maxQueryCount == 0 ? 0 : 1);
            for (int i = 0; i < pageCount; i++)
            {
                var pageIds = keys.Skip(i * maxQueryCount).Take(maxQueryCount).ToList();
                // The table name and fieldName are placed into the SQL text as they are. Only the
                // key values are bound as parameters.
                var sql = $"delete from {tableName} where {fieldName} in ({string.Join(",", pageIds.Select(r => "?"))})";
                connection.Execute(sql, pageIds.Select(r => (Object)r).ToArray());
            }
        }

        public static void Create<TEntity>(this SQLiteConnection @this, List<TEntity> entities) where TEntity : BaseEntity<long>, new()
        {
            entities.ForEach(entity =>
            {
                // Unlike the single-entity Create, the batch version always marks every entity as
                // a local create.
                entity.SetLocalCreateState(true);
                entity.CreateTime = entity.ModifyTime = DateTime.Now; 
            });
            // The false argument stops InsertAll from wrapping the inserts in its own transaction.
            // The caller's transaction, if one is open, covers the whole batch.
            @this.InsertAll(entities, false);
        }

        /// <summary>
        /// 筛选
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public static TableQuery<TEntity> Where<TEntity>(this SQLiteConnection @this, Expression<Func<TEntity, bool>> where) where TEntity : BaseEntity<long>, new()
            => @this.Table<TEntity>().Where(where);


        private static TableQuery<TEntity> GetQuery<TEntity>(this SQLiteConnection @this) where TEntity : BaseEntity<long>, new()
            => GetQuery<long, TEntity>(@this);


        private static TableQuery<TEntity> GetQuery<TKey, TEntity>(this SQLiteConnection @this) where TEntity : BaseEntity<TKey>, new()
            => @this.Table<TEntity>();

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static TableQuery<TEntity> Query<TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<long>, new()
            => Query<long, TEntity>(@this, query);

        public static TableQuery<TEntity> Query<TKey, TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<TKey>, new()
        {
            var queryable = GetQuery<TKey, TEntity>(@this);
            return query.Invoke(queryable);
        }


        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<TEntity> GetEntities<TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<long>, new()
            => GetEntities<long, TEntity>(@this, query);
        public static List<TEntity> GetEntities<TKey, TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<TKey>, new()
        {
            return Query<TKey, TEntity>(@this, query).ToList();
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <returns></returns>
        public static List<TEntity> GetEntities<TEntity>(this SQLiteConnection @this) where TEntity : BaseEntity<long>, new()
            => @this.GetQuery<TEntity>().ToList();


        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="this"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this, long id) where TEntity : BaseEntity<long>, new()
            => @this.Find<TEntity>(id);


        /// <summary>
        /// 执行分页查询
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static EntitySet<TEntity> GetEntitySet<TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query, PageQuery pageQuery) where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            // pageQuery is read without a null check. Only query is validated.
            return GetEntitySet<TEntity>(@this, query, pageQuery.PageIndex, pageQuery.PageSize);
        }
        /// <summary>
        /// 执行分页查询
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static EntitySet<TEntity> GetEntitySet<TEntity>(this SQLiteConnection @this, Func<TableQuery<TEntity>, TableQuery<TEntity>> query, int pageIndex = 0, int pageSize = 20) where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            var queryable = @this.Query(query);
            // pageIndex is treated as 1-based: page 1 skips 0 rows, and page 3 with size 20 skips
            // 40 rows. The total passed to EntitySet comes from a separate count over the same
            // filtered query, not from the page.
            var entities = queryable.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return new EntitySet<TEntity>(pageSize, pageIndex, queryable.Count(), entities);
        }

        /// <summary>
        /// 执行查询并返回结果
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="query"></param>
        /// <returns></returns>
        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this,Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            return @this.Query(query).FirstOrDefault();
        }

        public static TEntity GetEntity<TEntity>(this SQLiteConnection @this, Expression<Func<TEntity, bool>> where) where TEntity : BaseEntity<long>, new()
        {
            return @this.Table<TEntity>().Where(where).FirstOrDefault();
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static int Count<TEntity>(this SQLiteConnection @this,Func<TableQuery<TEntity>, TableQuery<TEntity>> query) where TEntity : BaseEntity<long>, new()
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            return @this.Query(query).Count();
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="TEntity"></typeparam>
        public static void Delete<TEntity>(this SQLiteConnection @this, long id) where TEntity : BaseEntity<long>, new()
        {
            @this.Delete<TEntity>(id);
        }

        /// <summary>
        /// 以Id为集合删除
        /// </summary>
        /// <param name="idList"></param>
        public static void Delete<TEntity>(this SQLiteConnection @this, List<long> idList) where TEntity : BaseEntity<long>, new()
        {
            // A null list passes this check and reaches the loop. An empty list throws.
            if (idList?.Count == 0)
            {
                throw new ArgumentNullException("idList");
            }
            foreach (var id in idList)
            {
                // Each id is deleted by a separate statement, unlike BeachDelete, which groups the
                // ids.
                @this.Delete<TEntity>(id);
            }
        }

        /// <summary>
        /// 删除全部
        /// </summary>
        public static void DeleteAll<TEntity>(this SQLiteConnection @this, bool reset = true) where TEntity : class, new()
        {
            //删除数据
            @this.DeleteAll<TEntity>();
            if (reset)
            {
                //重置自动增长列
                ResetSequence<TEntity>(@this);
            }
        }

        public static void ResetSequence<TEntity>(this SQLiteConnection @this) where TEntity : class, new()
        {
            var mapping = @this.GetMapping<TEntity>(CreateFlags.None);
            // Removing the table's row from SQLITE_SEQUENCE restarts AUTOINCREMENT numbering. This
            // only matters for tables declared with AUTOINCREMENT.
            @this.Execute("DELETE FROM SQLITE_SEQUENCE WHERE name=?;", mapping.TableName);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <returns></returns>
        public static int Count<TEntity>(this SQLiteConnection @this) where TEntity : BaseEntity<long>, new()
            => @this.GetQuery<TEntity>().Count();

        /// <summary>
        /// 获取表名
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <returns></returns>
        public static String TableName<TEntity, TKey>(this SQLiteConnection @this) where TEntity : BaseEntity<TKey>, new()
        {
            var mapping = @this.GetMapping<TEntity>(CreateFlags.None);
            return mapping.TableName;
        }

        /// <summary>
        /// 主键批量查问题
        /// </summary>
        public static List<TEntity> GetEntities<TKey, TEntity, TPara>(this SQLiteConnection @this, List<TPara> keys, Func<TableQuery<TEntity>, List<TPara>, TableQuery<TEntity>> query, bool? isValid = null, int queryParaCount = 0) where TEntity : BaseEntity<TKey>, new()
        {
            List<TEntity> entities = new List<TEntity>();
            if (keys == null || keys.Count == 0)
            {
                return entities;
            }
            // Keys are de-duplicated before paging, so the page count, and each placeholder list,
            // counts distinct keys only. Rows from different pages are appended in page order, and
            // no further de-duplication is done on the results.
            keys = keys.Distinct().ToList();
            var keyCount = keys.Count;
            var paraCount = queryParaCount + (isValid.HasValue ? 1 : 0);
            // The page size leaves room for the caller's own placeholders (queryParaCount) and one
            // more when isValid adds a filter. Together they must stay within the same 990 budget.
            // For example, with queryParaCount 2 and isValid set, 987 keys fit per page, and 2000
            // keys take three queries.
            var maxQueryCount = 990 - paraCount;
            var pageCount = keyCount / maxQueryCount + (keyCount % maxQueryCount == 0 ? 0 : 1);
            for (int i = 0; i < pageCount; i++)
            {
                var pageKeys = keys.Skip(i * maxQueryCount).Take(maxQueryCount).ToList();
                TableQuery<TEntity> queryable = GetQuery<TKey, TEntity>(@this);
                // The caller's query gets only the current page of keys, not the full list. It
                // must build its "in" filter from pageKeys, or the parameter limit is exceeded.
                queryable = query.Invoke(queryable, pageKeys);
                // isValid.Value is only read when HasValue is true, because WhereIf adds the
                // filter only in that case.
                queryable = WhereIf<TKey, TEntity>(queryable, isValid.HasValue, r => r.IsValid == isValid.Value);
                var items = queryable.ToList();
                entities.AddRange(items);
            }

            return entities;
        }
        /// <summary>
        /// 主键批量查询Long型
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <param name="keys"></param>
        /// <param name="isValid"></param>
        /// <returns></returns>
        public static List<TEntity> GetEntitiesByIds<TEntity>(this SQLiteConnection @this, List<long> keys, bool? isValid = null) where TEntity : BaseEntity<long>, new()
        {
            return @this.GetEntitiesByIds<long, TEntity>(keys, isValid);
        }
        /// <summary>
        /// 主键批量查询
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="isValid"></param>
        /// <returns></returns>
        public static List<TEntity> GetEntitiesByIds<TKey, TEntity>(this SQLiteConnection @this, List<TKey> keys, bool? isValid = null) where TEntity : BaseEntity<TKey>, new() => @this.GetEntities<TKey, TEntity, TKey>(keys, (query, para) => query.Where(r => para.Contains(r.Id)), isValid);

        /// <summary>
        /// 无主键批量查询
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="keys"></param>
        /// <param name="query"></param>
        /// <param name="isValid"></param>
        /// <param name="queryParaCount"></param>
        /// <returns></returns>
        public static List<TEntity> GetEntities<TEntity, TResult>(this SQLiteConnection @this, List<TResult> keys, Func<TableQuery<TEntity>, List<TResult>, TableQuery<TEntity>> query, bool? isValid = null, int queryParaCount = 0) where TEntity : BaseEntity<long>, new() => @this.GetEntities<long, TEntity, TResult>(keys, query, isValid, queryParaCount);

        /// <summary>
        /// 自定义Count
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static long Count<TEntity>(this SQLiteConnection @this, String where, List<Object> parameters) where TEntity : BaseEntity<long>, new()
        {
            var tableName = @this.TableName<TEntity, long>();
            // The where text is inserted as it is, so its "?" placeholders must match the
            // parameters in both order and number.
            var count = @this.ExecuteScalar<long>($@"select count(1) from {tableName} where {where} ", parameters.ToArray());
            return count;
        }

        /// <summary>
        /// 未上传的数量
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <param name="where"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static Int32 UnUploadCount<TEntity,TKey>(this SQLiteConnection @this, String where=null, List<Object> parameters = null) where TEntity : BaseEntity<TKey>, new()
        {
            var tableName = @this.TableName<TEntity, TKey>();
            if(parameters == null)
            {
                parameters = new List<object>();
            }
            // Rows whose State differs from 0 are counted as not yet uploaded. The same rule is
            // used by GetUnUploadIds.
            var addWhere = " State <> ? ";
            // The state value is appended after any caller parameters, because its placeholder is
            // the last one in the combined where clause. A list passed in by the caller is changed
            // in place, so passing the same list again adds another 0.
            parameters.Add(0);
            where = where.IsNull() ? addWhere : $"{where} and {addWhere}";
            var count = @this.ExecuteScalar<int>($@"select count(1) from {tableName} where {where} ", parameters.ToArray());
            return count;
        }


        /// <summary>
        /// 获取客户与渠道类型品线关联表
        /// </summary>
        /// <param name="businessLineIdIds">客户品线集合</param>
        public static List<CustomerChannelTypeBranchRelModel> GetCustomerChannelTypeBranchRelModel(this SQLiteConnection @this, IAppScaffold appScaffold, long? custMdpId = null, List<long> businessLineIdIds = null)
        {
            String notLikeCode = "";
            // The code prefix is excluded only for distributor accounts whose CompanyId differs
            // from 2752. Every other account keeps notLikeCode empty, so no prefix filter is
            // added.
            if (appScaffold.BelongType == BelongTypeEnum.Distributor.GetIntValue() && appScaffold.CompanyId != 2752L)
            {
                notLikeCode = "DLA";

            }
            var allCustChannelTypes = @this.Where<CustomerChannelTypeEntity>(r => r.IsValid).ToList();
            List<BusinessLineEntity> businessLines;
            if (businessLineIdIds?.Count > 0)
            {
                // When business line ids are given, only valid lines among them are kept (the
                // final true). Otherwise every valid line passes the prefix filter.
                businessLines = @this.GetEntities(businessLineIdIds, (SQLite.TableQuery<BusinessLineEntity> query, List<long> para) =>
                {
                    query = query.Where(p => para.Contains(p.Id));
                    query = query.WhereIf(!notLikeCode.IsNull(), r => !r.Code.StartsWith(notLikeCode));
                    return query;
                }, true).ToList();
            }
            else
            {
                businessLines = @this.GetEntities<BusinessLineEntity>(query =>
                {
                    query = query.WhereIf(!notLikeCode.IsNull(), r => !r.Code.StartsWith(notLikeCode));
                    query = query.Where(r => r.IsValid);
                    return query;
                }).ToList();
            }
            var bussLinIdss = businessLines.Select(r => r.Id).ToList();
            // The branch relations are not filtered by IsValid. The channel type relations below
            // are.
            var allcustBranchModels = @this.GetEntities(bussLinIdss, (SQLite.TableQuery<BranchBusinessLineRelEntity> query, List<long> para) =>
            {
                query = query.Where(o => para.Contains(o.BussLineId));
                query = query.WhereIf(custMdpId != null, p => p.CustMdpId == custMdpId.Value);
                return query;
            }).ToList();
            var allcustTypeRelModels = @this.GetEntities(bussLinIdss, (SQLite.TableQuery<CustomerTypeChannelTypeRelEntity> query, List<long> para) =>
            {
                return query.Where(o => para.Contains(o.BussLineId));
            }, true).ToList();

            // Rows are matched by business line first, then to the line itself, then to the valid
            // channel type by id. A customer appears once for each channel type relation of each
            // of its lines.
            var list = allcustBranchModels.Join(allcustTypeRelModels,
                a => a.BussLineId,
                r => r.BussLineId,
                (a, r) => new { a, r })
                .Join(businessLines, a => a.r.BussLineId, b => b.Id, (a, b) => new { a, b })
                .Join(allCustChannelTypes, a => a.a.r.CustChannelTypeId, c => c.Id, (a, c) => new { a, c })
                .Where(a => a.a.b.Code != "BL001" || WorkableCodes.ChannelTypeCpCodes.Contains(a.c.Code))
                .Select(a => new CustomerChannelTypeBranchRelModel
                            {
                                MdpId = a.a.a.a.CustMdpId,
                                BussLineId = a.a.b.Id,
                                BussLineCode = a.a.b.Code,
                                BussLineName = a.a.b.Name,
                                CustomerChannelTypeId = a.c.Id,
                                CustomerChannelTypeName = a.c.Name,
                                CustomerChannelTypeCode = a.c.Code
                            }).ToList();
            return list;
        }

        /// <summary>
        /// 获取一个字段的集合
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="this"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static List<T> GetScalars<TEntity, T>(this SQLiteConnection @this, String where, List<Object> parameters, String field = "Id") where TEntity : BaseEntity<long>, new() where T : struct
            => @this.GetScalars<TEntity, long, T>(where, parameters, field);


        /// <summary>
        /// 获取一个字段
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="this"></param>
        /// <param name="where"></param>
        /// <param name="parameters"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static T GetScalar<TEntity, T>(this SQLiteConnection @this, String where, List<Object> parameters, String field = "Id") where TEntity : BaseEntity<long>, new() where T : struct
            => @this.GetScalars<TEntity, long, T>(where, parameters, field).FirstOrDefault();

        public static List<T> GetScalars<TEntity, Key, T>(this SQLiteConnection @this, String where, List<Object> parameters, String field = "Id") where TEntity : BaseEntity<Key>, new() where T : struct
        {
            var tableName = @this.TableName<TEntity, Key>();
            // Only the first column is read. T must be a value type that SQLite-net can convert
            // the field to.
            var query = @this.QueryScalars<T>($@"select {field} from {tableName} where {where} ", parameters.ToArray());
            return query;
        }

        /// <summary>
        /// 按Id批量更新
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="this"></param>
        /// <param name="isValid"></param>
        public static void UpdateIsValidByIds<TEntity>(this SQLiteConnection @this, List<long> keys, bool isValid, String field = "Id") where TEntity : BaseEntity<long>, new()
        {
            var fields = new List<String>() { nameof(BaseEntity<long>.IsValid) };
            // Ids are not split into pages here, so the number of keys must stay within the
            // parameter limit. The field name is placed into the SQL as text.
            var where = $" {field} in({string.Join(",", keys.Select(r => "?"))})";
            // The new IsValid value is bound first, matching the order of the set clause, which
            // comes before the where placeholders.
            var prameters = new List<Object>() { isValid ? 1 : 0 };
            prameters.AddRange(keys.Select(r => (Object)r).ToList());
            @this.BeachUpdate<TEntity, long>(fields, where, prameters);
        }

        public static void BeachUpdate<TEntity, Key>(this SQLiteConnection @this, List<String> updateFields, String where, List<Object> prameters) where TEntity : BaseEntity<Key>, new() where Key : struct
        {
            var tableName = @this.TableName<TEntity, Key>();
            var updateFieldStrings = updateFields.Select(r => " " + r + " = ?").ToList();
            // An empty where updates every row in the table. Parameters must follow the order of
            // updateFields, then the where placeholders.
            var sql = $@"update {tableName} set {string.Join(",", updateFieldStrings)} {(where.IsNull() ? "" : $"where {where}")}";
            @this.Execute(sql, prameters.ToArray());
        }

        public static void Delete<TEntity, Key>(this SQLiteConnection @this, String @where, List<Object> prameters) where TEntity : BaseEntity<Key>, new() where Key : struct
        {
            var tableName = @this.TableName<TEntity, Key>();
            // An empty where deletes every row in the table.
            var sql = $@"delete from {tableName} {(where.IsNull() ? "" : $"where {where}")}";
            @this.Execute(sql, prameters.ToArray());
        }


        public static List<Result> GetQueryResult<TEntity, Result>(this SQLiteConnection @this, List<String> select, String @where, List<Object> parameters) where TEntity : BaseEntity<long>, new() where Result : new()
        {
            var tableName = @this.TableName<TEntity, long>();
            var query = @this.Query<Result>($@"select {string.Join(",", select)} from {tableName} where {where} ", parameters.ToArray());
            return query;
        }
        public static List<Result> QueryResult<Result>(this SQLiteConnection @this, String sql, List<Object> parameters) where Result : new()
        {
            var query = @this.Query<Result>(sql, parameters.ToArray());
            return query;
        }

        /// <summary>
        /// 未上传ID的集合
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="Key"></typeparam>
        /// <param name="this"></param>
        /// <returns></returns>
        public static List<Key> GetUnUploadIds<TEntity, Key>(this SQLiteConnection @this) where TEntity : BaseEntity<Key>, new() where Key : struct
        {
            // Reads the Id of every row whose State is not 0.
            return @this.GetScalars<TEntity, Key, Key>(" State <> ?", new List<Object> { 0 }, nameof(BaseEntity<Key>.Id));
        }

        public static List<long> GetUnUploadCustIds(this SQLiteConnection @this)
        {
            return @this.GetUnUploadIds<CustomerEntity, long>();
        }
        public static List<long> GetUnChangeCustIds(this SQLiteConnection @this, List<long> queryCustIds)
        {
            // A customer counts as unchanged when none of its local records is waiting for upload.
            // Only ids present in queryCustIds can be returned.
            var unUpCustIds = @this.GetUnUploadCustIds().Intersect(queryCustIds).ToList();
            return queryCustIds.Except(unUpCustIds).ToList();
        }


        /// <summary>
        /// 处理ext
        /// </summary>
        /// <param name="this"></param>
        public static void ProcessExtProline(this SQLiteConnection @this)
        {
            var prodAll = @this.GetEntities<ProductEntity>(query =>
            {
                // Only products that have a product line but no extended line yet are filled in,
                // so running this again leaves already filled products alone.
                query = query.Where(r => r.ExtProdLineId == 0 && r.ProdLineId > 0);
                return query;
            });
            if (prodAll == null || prodAll.Count == 0)
            {
                return;
            }


            var allKeys = prodAll.Select(r => r.ProdLineId.Value).ToList();
            var groupExtProline = @this.GetEntities<ExtProdLineShipEntity, long>(allKeys, (query, pageKeys) =>
            {
                query = query.Where(r => pageKeys.Contains(r.ProdLineId));
                return query;
            }).GroupBy(r => r.ProdLineId).Select(r => new { r.Key, ExtProdLineId = r.First().ExtProdLineId, ExtProdLineName = r.First().ExtProdLineName, ExtProdLineCode = r.First().ExtProdLineCode }).ToDictionary(r => r.Key);
            foreach (var prod in prodAll)
            {
                // Products whose line has no mapping stay at ExtProdLineId 0 and will be picked up
                // again on the next run.
                if (groupExtProline.ContainsKey(prod.ProdLineId.Value))
                {
                    var itemExtProdLine = groupExtProline[prod.ProdLineId.Value];
                    prod.ExtProdLineId = itemExtProdLine.ExtProdLineId;
                    prod.ExtProdLineName = itemExtProdLine.ExtProdLineName;
                    prod.ExtProdLineCode = itemExtProdLine.ExtProdLineCode;
                    // This goes through the Update extension with state tracking on, so filled
                    // products are marked Modified unless they are still Added.
                    @this.Update(prod);
                }
            }

        }


        /// <summary>
        /// 为存库存云仓使用
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="sedoIds"></param>
        /// <param name="sedoOrders"></param>
        /// <param name="sedoOrderDetails"></param>
        public static void StockWater(this SQLiteConnection conn, List<long> sedoIds, List<SedoOrderEntity> sedoOrders = null, List<SedoOrderDetailEntity> sedoOrderDetails = null)
        {

            if (sedoOrders?.Count > 0)
            {
                var sedoStocks = sedoOrders.Select(r => new SedoStockEntity ()
                {
                    Id = r.Id,
                    CompanyId = r.CompanyId,
                    DistributorId = r.DistributorId,
                    DistributorContractId = r.DistributorContractId,
                    StatusId = r.StatusId,
                    CreateTime = r.CreateTime==DateTime.MinValue?DateTime.Now:r.CreateTime,
                }).ToList();
                // Existing stock rows for sedoIds are deleted before the insert, so rerunning with
                // the same orders replaces rows instead of duplicating them.
                conn.BeachDelete<SedoStockEntity, long>(sedoIds);
                conn.InsertAll(sedoStocks, false);

            }
            if (sedoOrderDetails?.Count > 0)
            {
                var sedoStockDetails = sedoOrderDetails.Select(r => new SedoStockDetailEntity ()
                {
                    BillId = r.BillId,
                    WareHouseId = r.WareHouseId,
                    ProdId = r.ProdId,
                    ChangeQty = r.ChangeQty,
                    CreateTime = r.CreateTime == DateTime.MinValue ? DateTime.Now : r.CreateTime,
                }).ToList();
                // Detail rows are deleted by their Id column, the default fieldName, using the
                // order ids in sedoIds.
                conn.BeachDelete<SedoStockDetailEntity, long>(sedoIds);
                conn.InsertAll(sedoStockDetails, false);
            }
        }
        /// <summary>
        /// 清除相关Ext
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="unChangeCustIds"></param>
        public static void DeleteCustExtends(this SQLiteConnection conn, List<Int64> unChangeCustIds)
        {
            // The caller's list is used without a null check. An empty list deletes nothing.
            if (unChangeCustIds.Count > 0)
            {
                //客户地址
                conn.BeachDelete<CustomerAddressEntity, long>(unChangeCustIds, nameof(CustomerAddressEntity.CustId));
                //客户消费者
                conn.BeachDelete<CustomerConsumerEntity, long>(unChangeCustIds, nameof(CustomerConsumerEntity.CustId));
                //客户联系人
                conn.BeachDelete<CustomerContactEntity, long>(unChangeCustIds, nameof(CustomerContactEntity.CustId));
                //客户雇员
                conn.BeachDelete<CustomerEmployeeRelEntity, long>(unChangeCustIds, nameof(CustomerEmployeeRelEntity.CustId));
                //客户分局关系
                conn.BeachDelete<CustomerDalviTorCustomerRelEntity, long>(unChangeCustIds, nameof(CustomerDalviTorCustomerRelEntity.ParentCustId));
                //客户照片
                conn.BeachDelete<CustomerPhotoEntity, long>(unChangeCustIds, nameof(CustomerPhotoEntity.CustId));
                //销售品线
                conn.BeachDelete<CustomerSaleProdLineEntity, long>(unChangeCustIds, nameof(CustomerSaleProdLineEntity.CustId));

                // Only ids above 2000000000 go through the StdCustId tables below.
                var stdCustIds = unChangeCustIds.Where(r => r > 2000000000L).ToList();

                if (stdCustIds.Count > 0)
                {
                    //三方客户扩展
                    conn.BeachDelete<CustomerStdExtEntity, long>(stdCustIds, nameof(CustomerStdExtEntity.StdCustId));
                    //三方员工
                    var cusIds = conn.GetScalars<CustomerStdExtEntity, long>($"{nameof(CustomerStdExtEntity.StdCustId)} in ({string.Join(",", stdCustIds.Select(r => "?"))})", stdCustIds.Select(r => (object)r).ToList(), nameof(CustomerStdExtEntity.CustomerId));
                    conn.BeachDelete<CustomerStdExtEmpEntity, long>(cusIds, nameof(CustomerStdExtEmpEntity.CustId));

                    //三方联系人
                    conn.BeachDelete<CustomerStdContactEntity, long>(cusIds, nameof(CustomerStdContactEntity.CustId));
                }
            }
        }
    }
}

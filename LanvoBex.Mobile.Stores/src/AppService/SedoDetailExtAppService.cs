/*
 * Keeps per-detail extension rows for sales documents, keyed by SedoDetailId, in the SQLite table
 * mapped to SedoDetailExtEntity. SaveOrUpdateForDto either overwrites an existing row with a
 * parameterized update or inserts a new entity. The async variant runs it inside a DbContext
 * transaction. Delete and query take batches of detail ids, and reads map entities back to
 * SedoPurchaseOrderDto. Overloads that take a SQLiteConnection open no transaction of their own.
 */
namespace LanvoBex.Mobile.Stores.AppService
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using SQLite;
    using LanvoBex.Mobile.Data.Models.Sedo;
    using LanvoBex.Mobile.Stores.Extensions;
    using LanvoBex.Mobile.Stores.ORM;
    using LanvoBex.Mobile.Stores.Service;
    using System.Threading.Tasks;
    using LanvoBex.Mobile.Stores.Entity;

    #endregion

    public partial class SedoDetailExtAppService : BaseAppService<SedoDetailExtService>
    {
        public SedoDetailExtAppService(DbContextBase dbContext) : base(dbContext)
        {
        }

        #region 写入操作

        /// <summary>
        /// 写入或更新销售明细扩展信息
        /// </summary>
        /// <param name="dto">销售单明细实体</param>
        public Task SaveOrUpdateForDtoAsync(SedoPurchaseOrderDto dto)
        {
            return DbContext.RunInTransactionAsync(connection =>
            {
                SaveOrUpdateForDto(connection, dto);
            });
        }

        /// <summary>
        /// 写入或更新销售明细扩展信息
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="dtos"></param>
        public void SaveOrUpdateForDto(SQLiteConnection conn, params SedoPurchaseOrderDto[] dtos)
        {
            // A null or empty batch returns before any query runs.
            if (dtos == null || !dtos.Any()) return;
            foreach (var dto in dtos)
            {
                var data = conn.Table<SedoDetailExtEntity>();
                // Existence is decided by SedoDetailId, not the primary key, so a detail that
                // already has a row is updated rather than inserted again.
                var isUpdate = data.Count(express => express.SedoDetailId == dto.SedoDetailId) > 0;
                if (isUpdate)
                {
                    // These values bind positionally to the ? markers below, so their order must
                    // match the column order in the SQL. SedoDetailId comes last because it fills
                    // the where clause.
                    var args = new object[]
                    {
                        dto.PoId,
                        dto.UseQty,
                        dto.PoBillNo,
                        dto.PoDetailId,
                        dto.ProductClientCode,
                        dto.UseUnitId,
                        dto.UseUnitName,
                        dto.PurchasePrice,
                        dto.PromotionType,
                        dto.DetailFrMatchAmount,
                        dto.SedoDetailId,
                    };
                    // Only the listed columns are overwritten, and every row with this
                    // SedoDetailId is changed.
                    var cmdText = $"update {data.Table.TableName} set " +
                                  "PoId = ?," +
                                  "UseQty = ?," +
                                  "PoBillNo = ?," +
                                  "PoDetailId = ?," +
                                  "ProductClientCode = ?," +
                                  "UseUnitId = ?," +
                                  "UseUnitName = ?, " +
                                  "PurchasePrice = ?, " +
                                  "PromotionType = ?, " +
                                  "DetailFrMatchAmount = ? " +
                                  "where SedoDetailId = ?";
                    conn.Execute(cmdText, args);
                    continue;
                }

                // A new entity is built from the dto, passed through EnsureAndGenerateId, then
                // inserted.
                var entity = SedoExtensions.ToSaveEntity(dto).EnsureAndGenerateId();
                conn.Insert(entity);
            }
        }

        #endregion

        #region 删除操作

        /// <summary>
        /// 根据销售单明细主键删除明细扩展信息
        /// </summary>
        public int DeleteByDetailIds(SQLiteConnection connection, params long[] detailId)
        {
            if (detailId == null || !detailId.Any())
                return 0;
            var tableMap = connection.Table<SedoDetailExtEntity>();
            var tableName = tableMap.Table.TableName;
            // One ? marker is emitted per id, so ids 5 and 9 give "SedoDetailId in (?,?)" with the
            // ids bound in that order. The result is the number of rows deleted.
            var cmd = $"delete from {tableName} where SedoDetailId in ({string.Join(",", detailId.Select(d => "?"))})";
            return connection.Execute(cmd, detailId.Cast<object>().ToArray());
        }

        #endregion

        #region 查询操作

        public Task<List<SedoPurchaseOrderDto>> QueryByDetailIdsAsync(List<long> ids)
        {
            // A null or empty list yields an already completed task with an empty list, without
            // touching the database.
            if (ids is not {Count: > 0})
                return Task.FromResult(new List<SedoPurchaseOrderDto>());

            // The continuation maps each entity with Dto(). If the query result is null, the
            // task's result is null rather than an empty list.
            return Service.GetEntitiesAsync<SedoDetailExtEntity>(query =>
                    query.WhereIf(ids is {Count: > 0}, q => ids.Contains(q.SedoDetailId)))
                .ContinueWith(task => task.Result?.Select(r => r.Dto()).ToList());
        }

        public List<SedoPurchaseOrderDto> QueryByDetailIds(SQLiteConnection conn, List<long> ids)
        {
            // Unlike the async overload, this has no early return, so a null or empty list reaches
            // WhereIf with a false condition.
            var extEntities = conn.GetEntities<SedoDetailExtEntity>(query =>
                query.WhereIf(ids is {Count: > 0}, q => ids.Contains(q.SedoDetailId)));

            return extEntities.Select(e => e.Dto()).ToList();
        }

        #endregion
    }
}

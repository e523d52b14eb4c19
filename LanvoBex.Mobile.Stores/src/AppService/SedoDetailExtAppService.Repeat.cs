/*
 * Keeps purchase-order extension data for sales detail lines in local SQLite, keyed by
 * SedoDetailId. Saving updates the row with the same SedoDetailId or inserts a new one, deleting
 * removes rows by detail ids, and queries turn stored entities back into DTOs. Methods that take a
 * SQLiteConnection work on the caller's connection so they can join a wider transaction, while the
 * async save wraps the same logic in a transaction of its own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class SedoDetailExtAppService : BaseAppService<SedoDetailExtService>
    {
        public SedoDetailExtAppService(DbContextBase dbContext) : base(dbContext)
        {

        }

        public Task SaveOrUpdateForDtoAsync(SedoPurchaseOrderDto dto)
        {
            return DbContext.RunInTransactionAsync(conn =>
            {
                SaveOrUpdateForDto(conn, dto);
            });
        }

        public void SaveOrUpdateForDto(SQLiteConnection conn, params SedoPurchaseOrderDto[] dtos)
        {
            // Null or empty input does nothing.
            if (dtos == null || !dtos.Any())
            {
                return;
            }

            foreach (var dto in dtos)
            {
                var sedoDetailExts = conn.Table<SedoDetailExtEntity>();

                // Count queries the table for each DTO, so rows inserted earlier in this loop are
                // seen: two DTOs with the same SedoDetailId make the first insert and the second
                // update that row.
                if (sedoDetailExts.Count(express => express.SedoDetailId == dto.SedoDetailId) > 0)
                {
                    // Values are ordered to match the ? placeholders in the SQL below, with
                    // SedoDetailId last for the where clause; reordering either side binds values
                    // to the wrong columns.
                    var obj = new object[]
                    {
                        dto.PoId, dto.UseQty, dto.PoBillNo, dto.PoDetailId, dto.ProductClientCode, dto.UseUnitId,
                        dto.UseUnitName, dto.PurchasePrice, dto.PromotionType, dto.SedoDetailId
                    };
                    // Every row with that SedoDetailId is updated; only these nine columns change
                    // and all others keep their stored values.
                    var sql = "update " + sedoDetailExts.Table.TableName +
                              " set PoId = ?," +
                              "UseQty = ?," +
                              "PoBillNo = ?," +
                              "PoDetailId = ?," +
                              "ProductClientCode = ?," +
                              "UseUnitId = ?," +
                              "UseUnitName = ?, " +
                              "PurchasePrice = ?, " +
                              "PromotionType = ? " +
                              "where SedoDetailId = ?";
                    conn.Execute(sql, obj);
                }
                else
                {
                    // The DTO is converted to an entity and passed through EnsureAndGenerateId
                    // before the insert.
                    conn.Insert(dto.ToSaveEntity().EnsureAndGenerateId());
                }
            }
        }

        public int DeleteByDetailIds(SQLiteConnection connection, params long[] detailId)
        {
            if (detailId == null || !detailId.Any())
            {
                return 0;
            }
            var table = connection.Table<SedoDetailExtEntity>().Table.TableName;
            // One placeholder per id: ids {5, 9} give "in (?,?)" with 5 and 9 bound in order; the
            // result is the number of rows deleted.
            var del = $"delete from {table} where SedoDetailId in ({string.Join(",", detailId.Select(d => "?"))})";
            return connection.Execute(del, detailId.Cast<object>().ToArray());
        }

        public Task<List<SedoPurchaseOrderDto>> QueryByDetailIdsAsync(List<long> ids)
        {
            return Service.GetEntitiesAsync<SedoDetailExtEntity>(query =>
            {
                // When ids is null or empty the filter is skipped, so every row is returned
                // instead of none.
                return query.WhereIf(ids?.Count > 0, q => ids.Contains(q.SedoDetailId));
            }).ContinueWith(task =>
                {
                    // Reading Result on a faulted task rethrows the query's exception wrapped in
                    // an AggregateException.
                    var result = task.Result;
                    return result?.Select(r => r.Dto()).ToList();
                });
        }

        public List<SedoPurchaseOrderDto> QueryByDetailIds(SQLiteConnection conn, List<long> ids)
        {
            // Synchronous counterpart on the caller's connection, with the same rule that no ids
            // means all rows.
            return conn.GetEntities<SedoDetailExtEntity>(query =>
            {
                return query.WhereIf(ids?.Count > 0, q => ids.Contains(q.SedoDetailId));
            }).Select(e => e.Dto()).ToList();
        }
    }
}

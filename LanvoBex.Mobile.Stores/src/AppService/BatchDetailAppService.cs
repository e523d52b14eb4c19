/*
 * Stores batch rows for bill details in SQLite by replacement: existing rows for the incoming
 * detail ids are deleted before the new rows are inserted. Rows can be read back by detail id as
 * DTOs. The async method wraps the replace in one transaction, while the others use the caller's
 * connection.
 */
using System;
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
    public partial class BatchDetailAppService: BaseAppService<BatchDetailService>
    {
        public BatchDetailAppService(DbContextBase dbContext) : base(dbContext)
        {

        }

        public Task SaveOrUpdateForDtoAsync(BillDetailBatchDto dto)
        {
            return DbContext.RunInTransactionAsync(conn =>
            {
                SaveOrUpdateForDto(conn, dto);
            });
           
        }

        /// <summary>
        /// Uses the caller's connection so it can join an open transaction.
        /// </summary>
        public void SaveOrUpdateForDto(SQLiteConnection conn, params BillDetailBatchDto[] dtos)
        {
            if (dtos == null || !dtos.Any())
            {
                return;
            }
            var detailIds = dtos.Select(d => d.BillDetailId).Distinct().ToArray();
            // Deleting once up front keeps every DTO sent for a detail id and drops rows that were
            // not resent.
            DeleteByDetailIds(conn, detailIds);
            foreach (var dto in dtos)
            {
                conn.Insert(dto.ToEntity());
            }

        }

        public int DeleteByDetailIds(SQLiteConnection connection,params long[] detailId)
        {
            if (detailId == null || !detailId.Any())
            {
                return 0;
            }
            string tableName = connection.Table<BatchDetailEntity>().Table.TableName;
            // Builds one placeholder per id, e.g. three ids give "in (?,?,?)", and binds the
            // values in the same order. Returns the number of rows deleted.
            string sql = $"delete from {tableName} where BillDetailId in ({String.Join(",",detailId.Select(d=>"?"))})";
            return connection.Execute(sql, detailId.Cast<object>().ToArray());
        }
        
        
        public List<BillDetailBatchDto> QueryByDetailIds(SQLiteConnection conn,
            List<long> detailIds)
        {
            if (detailIds == null || !detailIds.Any())
            {
                // Returns without querying when the list is empty.
                return [];
            }
            return conn.GetEntities<BatchDetailEntity>(query => query.WhereIf(detailIds != null && detailIds.Count > 0,
                    q => detailIds.Contains(q.BillDetailId)))
                .Select(e=>e.ToDto()).ToList();
        }
    }
}

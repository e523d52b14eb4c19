namespace LanvoBex.Mobile.Stores.AppService;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

using SQLite;

/// <summary>
/// Stores batch records keyed by bill line ID; each save replaces every earlier record for the
/// lines it touches.
/// </summary>
public class BatchDetailAppService : BaseAppService<BatchDetailService>
{
    /// <summary>
    ///     构造函数
    /// </summary>
    /// <param name="dbContext"></param>
    public BatchDetailAppService(DbContextBase dbContext) : base(dbContext)
    {
    }

    /// <summary>
    ///     异步保存和更新批次明细
    /// </summary>
    /// <param name="dto">销售明细</param>
    /// <returns>异步任务</returns>
    public Task SaveOrUpdateForDtoAsync(BillDetailBatchDto dto)
    {
        // The delete and inserts share one transaction, so a failed insert leaves the earlier
        // records in place.
        return this.DbContext.RunInTransactionAsync(conn =>
        {
            this.SaveOrUpdateForDto(conn, new[] { dto });
        });
    }

    /// <summary>
    ///     保存或更新
    /// </summary>
    /// <param name="conn">数据库连接</param>
    /// <param name="dtos">批次明细数据集</param>
    public void SaveOrUpdateForDto(SQLiteConnection conn, params BillDetailBatchDto[] dtos)
    {
        // An empty or null set does nothing, so no delete runs.
        if (dtos == null || !dtos.Any())
        {
            return;
        }

        // Distinct keeps the delete's parameter list short when several batches share one line,
        // e.g. three dtos on two lines give two IDs.
        long[] detailIds = dtos.Select(d => d.BillDetailId).Distinct().ToArray();

        // 先删除
        this.DeleteByDetailIds(conn, detailIds);

        // 再插入
        foreach (BillDetailBatchDto dto in dtos)
        {
            // Runs after the delete, so a line saved twice keeps only the new set of batches
            // rather than old plus new.
            conn.Insert(dto.ToEntity());
        }
    }

    /// <summary>
    ///     根据销售明细ID删除
    /// </summary>
    /// <param name="connection">数据库连接</param>
    /// <param name="detailId">明细ID数组</param>
    /// <returns>删除数量</returns>
    public int DeleteByDetailIds(SQLiteConnection connection, params long[] detailId)
    {
        if (detailId == null || !detailId.Any())
        {
            return 0;
        }

        // 获取表名作为写SQL语句
        string tableName = connection.Table<BatchDetailEntity>().Table.TableName;
        // One "?" per ID, e.g. three IDs give "in (?,?,?)", and the values are bound as parameters
        // rather than pasted into the SQL.
        string deleteSql = "delete from " + tableName + " where BillDetailId in ("
            + string.Join(",", detailId.Select(d => "?")) + ")";

        return connection.Execute(deleteSql, detailId.Cast<object>().ToArray());
    }

    /// <summary>
    ///     根据批次改变ID获取记录
    /// </summary>
    /// <param name="ids">批次ID数组</param>
    /// <returns>批次结果</returns>
    public Task<List<BillDetailBatchDto>> QueryByDetailIdsAsync(List<long> ids)
    {
        return this.Service.GetEntitiesAsync<BatchDetailEntity>(query =>
        {
            // 设置符合条件
            return query.WhereIf(ids?.Count > 0, q => ids.Contains(q.BillDetailId));
        }).ContinueWith(task =>
        {
            // Result rethrows a query failure, wrapped in an AggregateException.
            List<BatchDetailEntity> result = task.Result;
            if (result == null)
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                return null;
            }

            return result.Select(r => r.ToDto()).ToList();
        });
    }

    /// <summary>
    ///     根据批次改变ID获取记录
    /// </summary>
    /// <param name="conn">数据库连接</param>
    /// <param name="detailIds">批次ID数组</param>
    /// <returns>批次结果</returns>
    public List<BillDetailBatchDto> QueryByDetailIds(SQLiteConnection conn, List<long> detailIds)
    {
        // An empty ID list returns an empty list here, while the async version drops the filter
        // and reads every record.
        if (detailIds == null || !detailIds.Any())
        {
            return new List<BillDetailBatchDto>();
        }

        return conn.GetEntities<BatchDetailEntity>(query =>
        {
            // 设置符合条件
            return query.WhereIf(detailIds?.Count > 0, q => detailIds.Contains(q.BillDetailId));
        }).Select(e => e.ToDto()).ToList();
    }
}

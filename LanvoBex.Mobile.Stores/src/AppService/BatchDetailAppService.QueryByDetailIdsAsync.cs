/*
 * Loads the batch-detail rows whose BillDetailId appears in the given id list and maps each one to
 * a BillDetailBatchDto. The id filter goes through WhereIf with the condition ids?.Count > 0, so a
 * null or empty list never reaches ids.Contains.
 */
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

public partial class BatchDetailAppService : BaseAppService<BatchDetailService>
{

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
            // Reading Result on a faulted query task rethrows its error, so the continuation task
            // faults as well.
            List<BatchDetailEntity> result = task.Result;
            // A null entity list comes back as null rather than as an empty list.
            if (result == null)
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                return null;
            }

            return result.Select(r => r.ToDto()).ToList();
        });
    }
}

/*
 * Declares the two salary queries Refit implements. QuerySalarySummaryAsync posts a summary
 * condition and returns one SalarySummaryDto. QuerySalaryDetailListAsync posts a detail condition,
 * puts QueryPageParams in the query string and returns one page of detail items.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Salary;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    public interface ISalaryApi
    {
        /// <summary>
        /// 查询个人薪资头档
        /// </summary>
        [Post("/mobile/api/basedata/wagelogdetl/_mobile/summary")]
        Task<ApiResponse<SalarySummaryDto>> QuerySalarySummaryAsync([Body] SalarySummaryQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询个人薪资明细列表
        /// </summary>
        [Post("/mobile/api/basedata/wagelogdetl/_search")]
        Task<ApiResponse<PagedResultDto<SalaryDetailItemDto>>> QuerySalaryDetailListAsync([Body] SalaryDetailQueryCondition condtion, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);
    }
}

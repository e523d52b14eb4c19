/*
 * Remote salary queries: both methods send their condition to the ISalaryApi client from the base
 * class and return what HandleResponse yields, keeping no state of their own.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Salary;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// 员工薪资
    /// </summary>
    public class SalaryService : BaseApiService<ISalaryApi>, ISalaryService
    {
        /// <summary>
        /// Returns the whole PagedResultDto rather than just its Items. Paging arrives already
        /// built as a QueryPageParams and is passed on unchanged.
        /// </summary>
        public async Task<PagedResultDto<SalaryDetailItemDto>> QuerySalaryDetailListAsync(SalaryDetailQueryCondition condtion, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QuerySalaryDetailListAsync(condtion, pageParams, cancellationToken));
        }

        public async Task<SalarySummaryDto> QuerySalarySummaryAsync(SalarySummaryQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QuerySalarySummaryAsync(condition, cancellationToken));
        }
    }
}

using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Salary;

using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 待遇服务
    /// </summary>
    public interface ISalaryService
    {
        /// <summary>
        /// 激励统计
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<SalarySummaryDto> QuerySalarySummaryAsync(SalarySummaryQueryCondition condition,CancellationToken cancellationToken=default);

        /// <summary>
        /// 激励明细列表
        /// </summary>
        /// <param name="condtion"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<PagedResultDto<SalaryDetailItemDto>> QuerySalaryDetailListAsync(SalaryDetailQueryCondition condtion,QueryPageParams pageParams,CancellationToken cancellationToken = default);
    }
}

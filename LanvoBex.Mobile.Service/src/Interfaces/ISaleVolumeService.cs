using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 销量服务
    /// </summary>
    public interface ISaleVolumeService
    {
        /// <summary>
        /// 分销商相关销量
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<PagedResultDto<SaleStoreResultDto>> QuerySubsidiarySaleVolumeAsync(SaleStoreQueryCondition condition,QueryPageParams queryPageParams,CancellationToken cancellationToken = default);

        /// <summary>
        /// 零售相关销量
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<PagedResultDto<SaleStoreResultDto>> QueryTerminalSaleVolumeAsync(SaleStoreQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 按产品系列
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<PagedResultDto<SaleStoreResultDto>> QueryProductLineSaleVolumeAsync(SaleStoreQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default);
    }
}

/*
 * Declares a Refit client with three paged sales-volume searches that share one condition body,
 * one paging query and the SaleStoreResultDto row type; they differ only in the grouping segment
 * of the route: subsidiary, mcustname or prodline.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    public interface ISaleVolumeApi
    {
        /// <summary>
        /// Refit flattens the properties of QueryPageParams into query-string parameters, and the
        /// token cancels the HTTP request.
        /// </summary>
        [Post("/mobile/api/sale/saletarget/group/subsidiary/_search")]
        Task<ApiResponse<PagedResultDto<SaleStoreResultDto>>> QuerySubsidiarySaleVolumeAsync([Body] SaleStoreQueryCondition condition, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        [Post("/mobile/api/sale/saletarget/group/mcustname/_search")]
        Task<ApiResponse<PagedResultDto<SaleStoreResultDto>>> QueryTerminalSaleVolumeAsync([Body] SaleStoreQueryCondition condition, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        [Post("/mobile/api/sale/saletarget/group/prodline/_search")]
        Task<ApiResponse<PagedResultDto<SaleStoreResultDto>>> QueryProductLineSaleVolumeAsync([Body] SaleStoreQueryCondition condition, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default);
    }
}

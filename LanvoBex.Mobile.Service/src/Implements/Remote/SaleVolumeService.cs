/*
 * Fetches paged sales-volume figures grouped three ways: by product line, by subsidiary and by
 * terminal. Each method passes its query condition, page parameters and cancellation token
 * straight to the matching ISaleVolumeApi call on the inherited Client, and returns the
 * PagedResultDto that HandleResponse produces; nothing is cached or altered between calls.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class SaleVolumeService : BaseApiService<ISaleVolumeApi>, ISaleVolumeService
    {
        public async Task<PagedResultDto<SaleStoreResultDto>> QueryProductLineSaleVolumeAsync(SaleStoreQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            // The token is forwarded to the API client, so cancellation is handled by that call
            // rather than checked here.
            var response = await Client.QueryProductLineSaleVolumeAsync(condition, queryPageParams, cancellationToken);
            return HandleResponse(response);
        }


        public async Task<PagedResultDto<SaleStoreResultDto>> QuerySubsidiarySaleVolumeAsync(SaleStoreQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            var response = await Client.QuerySubsidiarySaleVolumeAsync(condition, queryPageParams, cancellationToken);
            return HandleResponse(response);
        }
        public async Task<PagedResultDto<SaleStoreResultDto>> QueryTerminalSaleVolumeAsync(SaleStoreQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryTerminalSaleVolumeAsync(condition, queryPageParams, cancellationToken);
            return HandleResponse(response);
        }
    }
}

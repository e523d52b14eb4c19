/*
 * Client for sales-target activities. Listing, fetching a questionnaire, saving answers, loading a
 * draft and paging history each send their arguments to the matching ISaleStandardApi call on the
 * inherited Client, and HandleResponse turns the response into the returned value. The count,
 * submit-authorisation, data query and commit-view query methods build fixed results locally and
 * send no request. Every method except the history query is virtual, so a derived service can
 * replace any of them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class SaleStandardService : BaseApiService<ISaleStandardApi>, ISaleStandardService
    {
        /// <summary>
        /// 查询待填写数量
        /// </summary>
        /// <returns></returns>
        public virtual async Task<int> GetSaleStandardCountAsync(long standardCustomerId)
        {
            // Completes with 0 and sends no request, for any standardCustomerId.
            return await Task.FromResult(0);
        }
        /// <summary>
        /// 获取销售达标活动列表
        /// </summary>
        /// <returns></returns>
        public virtual async Task<List<SaleStandardListDto>> GetSaleStandardListAsync(long standardCustomerId)
        {
            return HandleResponse(await Client.GetSaleStandardListAsync(standardCustomerId));
        }

        /// <summary>
        /// 获取达标活动，终端配送商的签署KEY
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="signKey"></param>
        /// <returns></returns>
        public virtual async Task<bool> AuthSaleStandardSubmitAsync(long custId, string signKey)
        {
            // Completes with false whatever custId and signKey are, so callers get a negative
            // answer unless a subclass overrides this.
            return await Task.FromResult(false);
        }

        /// <summary>
        /// 查询销售达标数据
        /// </summary>
        /// <returns></returns>
        public virtual Task<SaleStandardListDto> QuerySaleStandardAsync(SaleStandardQueryDto dto)
        {
            // Completes with a null DTO rather than an empty one, so callers must check for null
            // before reading fields.
            return Task.FromResult<SaleStandardListDto>(null);
        }

        /// <summary>
        /// 查询销售达标问卷草稿回答结果界面
        /// </summary>
        /// <param name="id"></param>
        /// <param name="standardCustomerId"></param>
        /// <param name="terminalCustomerId"></param>
        /// <returns></returns>
        public virtual Task<SaleStandardCommitDto> QueryCommitDtoAsync(long id, long standardCustomerId, long terminalCustomerId)
        {
            // Completes with null for any id pair; the draft answers themselves come from
            // GetDraftDataAsync.
            return Task.FromResult<SaleStandardCommitDto>(null);
        }

        /// <summary>
        /// 获取销售达标问卷
        /// </summary>
        /// <returns></returns>
        public virtual async Task<SaleStandardDto> GetSaleStandardAsync(long id)
        {
            return HandleResponse(await Client.GetSaleStandardAsync(id));
        }
        /// <summary>
        /// 保存销售达标问卷
        /// </summary>
        /// <param name="saleStandardCommitDto"></param>
        /// <param name="isDraft"></param>
        /// <returns></returns>
        public virtual async Task<bool> SaveFillInfoAsync(SaleStandardCommitDto saleStandardCommitDto, bool isDraft)
        {
            return HandleResponse(await Client.SaveFillInfoAsync(saleStandardCommitDto, isDraft));
        }


        /// <summary>
        /// 获取销售达标问卷草稿
        /// </summary>
        /// <returns></returns>
        public virtual async Task<SaleStandardCommitDto> GetDraftDataAsync(long id, long standardCustomerId, long terminalCustomerId, QueryAnswerCondition answerCondition = null)
        {
            // The request carries answerCondition alone, which is null when the caller omits it.
            return HandleResponse(await Client.GetDraftDataAsync(answerCondition));
        }

        /// <summary>
        /// 获取销售达标历史列表
        /// </summary>
        /// <param name="queryHistoryCondition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<SaleStandardListDto>> GetSaleStandardHistroyListAsync(QueryHistoryCondition queryHistoryCondition)
        {
            // default is CancellationToken.None, so this call cannot be cancelled through this
            // method.
            return HandleResponse(await Client.GetSaleStandardHistoryListAsync(queryHistoryCondition, default));
        }

    }
}

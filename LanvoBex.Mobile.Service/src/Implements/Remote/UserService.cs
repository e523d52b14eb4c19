/*
 * Wraps IUserApi calls for the current user: the points balance and history, the member centre
 * URL, the subscribed app functions and the IsCompositeFurNet check. Each method awaits one Client
 * call and returns HandleResponse's result. Only the points-history search builds its own query
 * object; it maps the All operation type to no filter. No state is kept apart from the inherited
 * client.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.User;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class UserService : BaseApiService<IUserApi>, IUserService
    {
        /// <summary>
        /// 获取会员积分
        /// </summary>
        public async Task<MemberIntegralDto> GetMemberIntegralAsync()
        {
            // The call takes no arguments, so no user id or token is sent from here.
            var response = await Client.GetMemberIntegralAsync();
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取会员中心Url
        /// </summary>
        public async Task<string> GetMemberUrlAsync()
        {
            var response = await Client.GetMemberUrlAsync();
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询积分记录(分页)
        /// </summary>
        public async Task<PagedResultDto<IntegralHistoryQueryResultDto>> SearchIntegralHistoryAsync(
            IntegralOperationType operationType,
            int pagesize = 10,
            int pagenum = 1,
            string sort = "",
            CancellationToken cancellationToken = default)
        {
            // IntegralOperationType.All is mapped to a null filter, so the server is sent no
            // operation type rather than the enum's numeric value.
            var dto = new IntegralHistoryQueryCondition
            {
                IntegralOperationType = operationType != IntegralOperationType.All ? (int)operationType : null
            };
            // Arguments go in the client's order: page size, then page number, then sort. With the
            // defaults, page 1 is requested with 10 items.
            var response = await Client.SearchIntegralHistoryAsync(dto, pagesize, pagenum, sort, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取当前用户的所有功能及已订阅状态
        /// </summary>
        public async Task<List<CollectionFunctionDto>> GetAppFunctionsByUserAsync()
        {
            var response = await Client.GetFunctionsByUserAsync();
            return HandleResponse(response);
        }

        /// <summary>
        /// 保存订阅功能
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SaveFuctionsAsync(List<SaveFuctionRequest> request)
        {
            // The request list is forwarded as given, and the handled response is a bool.
            var response = await Client.SaveFuctonsAsync(request);

            return HandleResponse(response);
        }

        /// <summary>
        /// 查询当前客户是否是复合家具网客户
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> IsCompositeFurNetAsync(CancellationToken cancellationToken = default)
        {
            // Like SearchIntegralHistoryAsync, this forwards the caller's cancellation token; the
            // other calls here take none.
            return HandleResponse(await Client.IsCompositeFurNetAsync(cancellationToken));
        }
    }
}

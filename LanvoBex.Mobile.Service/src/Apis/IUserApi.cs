/*
 * Declares Refit calls for the signed-in user's own data. These cover member points and their
 * paged history, the points-mall address, saved favourite functions and their update, and a flag
 * for whether the composite scheme applies. None of them pass a user id, and each returns an
 * ApiResponse wrapper.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.User;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// SearchIntegralHistoryAsync puts paging in the route template, so Refit substitutes the
    /// arguments directly. With the defaults the request carries pagesize=10 and pagenum=1, and
    /// passing 20 and 3 yields pagesize=20 and pagenum=3. IsCompositeFurNetAsync calls the same
    /// route as ISfaApi.GetIsParticipateMotivationEnabledAsync and differs only in accepting a
    /// CancellationToken. SaveFuctonsAsync posts the whole list in one body. Only the points
    /// history and the composite flag can be cancelled.
    /// </summary>
    public interface IUserApi
    {
        #region 积分

        /// <summary>
        /// 获取当前登录用户的积分
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/sale/integral/member")]
        Task<ApiResponse<MemberIntegralDto>> GetMemberIntegralAsync();

        /// <summary>
        /// 查询当前登录帐户的积分历史记录
        /// </summary>
        /// <param name="condition">查询条件(接口无效)</param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/integral/_search?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<PagedResultDto<IntegralHistoryQueryResultDto>>> SearchIntegralHistoryAsync(
            [Body] IntegralHistoryQueryCondition condition,
            int pagesize = 10,
            int pagenum = 1,
            string sort = "",
            CancellationToken cancellationToken = default);

        #endregion

        #region 积分商城

        /// <summary>
        /// 获取积分商城地址
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/sale/memberuser/url")]
        Task<ApiResponse<string>> GetMemberUrlAsync();

        #endregion

        #region 收藏

        /// <summary>
        /// 获取当前登录人的收藏功能
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/mobile/appnavigation/getbycurruser")]
        Task<ApiResponse<List<CollectionFunctionDto>>> GetFunctionsByUserAsync();

        /// <summary>
        /// 修改当前登陆人的收藏功能
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/appnavigation/save")]
        Task<ApiResponse<bool>> SaveFuctonsAsync([Body]List<SaveFuctionRequest> request);

        #endregion

        #region 离线拜访
        /// <summary>
        /// 是否为合成方案 true 按合成方案，false 按各公司分开
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitymotivation/iscompositefournet")]
        Task<ApiResponse<bool>> IsCompositeFurNetAsync(CancellationToken cancellationToken = default);

        #endregion
    }
}

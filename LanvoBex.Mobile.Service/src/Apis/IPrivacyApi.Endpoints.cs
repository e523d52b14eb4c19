/*
 * Declares Refit endpoints for privacy and service agreements. They check the agreements for a
 * user account name, fetch the latest ones, sign, revoke, and get an agreement file's URL as a
 * string.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Privacy;
using Refit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// userName is inserted into the path. sourcesystype and agreementIdentity appear in no route
    /// template, so they are sent as query-string values; sourcesystype is 32 unless the caller
    /// passes another value. RevokeTermAsync sends no body and no id, so its request names no user
    /// or agreement.
    /// </summary>
    public interface IPrivacyApi
    {

        /// <summary>
        /// 获取服务数据列表（隐私+条款）
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/privacyagreementuserrel/check/useraccount/{userName}")]
        Task<ApiResponse<List<PrivacyAgreementInfoDto>>> GetPrivacyAgreementInfoAsync(string userName);

        /// <summary>
        /// 获取服务最新
        /// </summary>
        /// <param name="sourcesystype"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/privacyagreementuserrel/lastest")]
        Task<ApiResponse<List<PrivacyAgreementInfoDto>>> GetAllPrivacyAgreementInfoAsync(int sourcesystype = 32);

        /// <summary>
        /// 签署隐私协议
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/privacyagreementuserrel/sign")]
        Task<ApiResponse<object>> SignPrivacyAgreementAsync([Body] SignPrivacyAgreementParam param);

        /// <summary>
        /// 撤回隐私协议
        /// </summary>
        /// <returns></returns>
        [Put("/mobile/api/sys/privacyagreementuserrel/cancel")]
        Task<ApiResponse<object>> RevokeTermAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取服务协议文件
        /// </summary>
        /// <param name="agreementIdentity"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/privacyagreementuserrel/url")]
        Task<ApiResponse<string>> GetAgreementFileUrlAsync(string agreementIdentity);
    }
}

using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Privacy;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 用户与系统间的协议
    /// </summary>
    public interface IPrivacyApi
    {
        /// <summary>
        /// 获取单个指定协议
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        [Get("/api/PrivacyAgreement/GetPrivacyAgreementInfo/{*userName}")]
        Task<ApiResponse<List<PrivacyAgreementInfoDto>>> GetPrivacyAgreementInfoAsync(string userName);

        /// <summary>
        /// 获取来源系统所有协议
        /// </summary>
        /// <param name="sourcesystype">协议私密类型：1.必签，2.可选</param>
        /// <returns></returns>
        [Get("/api/PrivacyAgreement/GetAllPrivacyAgreementInfo")]
        Task<ApiResponse<List<PrivacyAgreementInfoDto>>> GetAllPrivacyAgreementInfoAsync(int sourcesystype);

        /// <summary>
        /// 签署协议
        /// </summary>
        /// <returns></returns>
        [Post("/api/PrivacyAgreement/SignPrivacyAgreement")]
        Task<ApiResponse<object>> SignPrivacyAgreementAsync(SignPrivacyAgreementParam param);

        /// <summary>
        /// 撤销协议签署记录
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/api/PrivacyAgreement/RevokeTerm")]
        Task<ApiResponse<object>> RevokeTermAsync(CancellationToken cancellationToken);

        /// <summary>
        /// 获取协议文件的OSS地址
        /// </summary>
        /// <returns></returns>
        [Post("/api/PrivacyAgreement/GetAgreementFileUrl/{agreementIdentity}")]
        Task<ApiResponse<string>> GetAgreementFileUrlAsync(string agreementIdentity);
    }
}

using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Privacy;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 隐私政策服务
    /// </summary>
    public interface IPrivacyService
    {
        /// <summary>
        /// 获取隐私政策信息
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        Task<List<PrivacyAgreementInfoDto>> GetPrivacyAgreementInfoAsync(string userName);

        /// <summary>
        /// 获取隐私政策信息
        /// </summary>
        /// <returns></returns>
        Task<List<PrivacyAgreementInfoDto>> GetTermsAsync();

        /// <summary>
        /// 获取业务员条款信息
        /// </summary>
        /// <returns></returns>
        Task<PrivacyAgreementInfoDto> GetTermAsync(AgreementType type);

        /// <summary>
        /// 获取协议文件Url
        /// </summary>
        /// <param name="identity"></param>
        /// <returns></returns>
        Task<string> GetAgreementFileUrlAsync(string identity);

        /// <summary>
        /// 签署协议
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        Task<object> SignPrivacyAgreementAsync(SignPrivacyAgreementParam param);

        /// <summary>
        /// 撤销协议
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task RevokeTermAsync(CancellationToken cancellationToken = default);
    }
}

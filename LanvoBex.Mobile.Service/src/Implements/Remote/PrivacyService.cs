/*
 * Serves privacy agreement data from the remote client and caches the full agreement list for
 * sixty minutes through an ICacheService resolved from Xamarin.Forms DependencyService.
 * GetTermAsync builds on GetTermsAsync by picking one agreement out of that list. The per-user,
 * file URL, signing and revocation calls go to the client on every call, and each response passes
 * through the inherited HandleResponse.
 */
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Privacy;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// 隐私协议服务实现
    /// </summary>
    public class PrivacyService : BaseApiService<IPrivacyApi>, IPrivacyService
    {
        /// <summary>
        /// 获取所有协议（带缓存）
        /// </summary>
        public async Task<List<PrivacyAgreementInfoDto>> GetTermsAsync()
        {
            // The cache service is resolved on each call rather than held in a field, so whatever
            // registration DependencyService returns at call time is the one used.
            var cacheService = DependencyService.Resolve<ICacheService>();
            // The fixed key means every caller of this service shares one cached list. The factory
            // chains HandleResponse onto the fetch with ContinueWith, so the factory hands the
            // cache the handled list rather than the raw response.
            return await cacheService.GetOrAddAsync(
                "agreement_terms",
                async () => await (Client.GetAllPrivacyAgreementInfoAsync(32).ContinueWith(task => HandleResponse(task.Result))),
                TimeSpan.FromMinutes(60)
            );
        }

        /// <summary>
        /// 获取用户签署的协议
        /// </summary>
        public async Task<List<PrivacyAgreementInfoDto>> GetPrivacyAgreementInfoAsync(string userName)
        {
            // Unlike GetTermsAsync, this is not cached, because the result depends on userName.
            var response = await Client.GetPrivacyAgreementInfoAsync(userName);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取指定类型的协议
        /// </summary>
        public async Task<PrivacyAgreementInfoDto> GetTermAsync(AgreementType type)
        {
            var list = await GetTermsAsync();
            // Returns the first agreement whose AgreementType matches, or the default value when
            // none does. If two entries share a type, the earlier one in the list wins.
            return list.FirstOrDefault(x => x.AgreementType == type);
        }

        /// <summary>
        /// 获取协议文件URL
        /// </summary>
        public async Task<string> GetAgreementFileUrlAsync(string identity)
        {
            var response = await Client.GetAgreementFileUrlAsync(identity);
            return HandleResponse(response);
        }

        /// <summary>
        /// 签署隐私协议
        /// </summary>
        public async Task<object> SignPrivacyAgreementAsync(SignPrivacyAgreementParam param)
        {
            var response = await Client.SignPrivacyAgreementAsync(param);
            return HandleResponse(response);
        }

        /// <summary>
        /// 撤回协议
        /// </summary>
        public async Task RevokeTermAsync(CancellationToken cancellationToken = default)
        {
            var response = await Client.RevokeTermAsync(cancellationToken);
            // The value from HandleResponse is discarded. The call is kept so the revoke response
            // still goes through the shared handling before the task completes.
            HandleResponse(response);
        }
    }
}

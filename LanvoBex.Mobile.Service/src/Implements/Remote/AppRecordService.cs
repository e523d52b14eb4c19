/*
 * Wraps the IAppRecordApi client for two statistics calls: login statistics with a parameter
 * object and a parameterless share-success report. Each call awaits the client and returns the
 * inherited HandleResponse result.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.AppRecord;
using LanvoBex.Mobile.Data.Models.User;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class AppRecordService : BaseApiService<IAppRecordApi>, IAppRecordService
    {
        public async Task<LoginStatisticsResultDto> LoginStatisticsAsync(LoginStatisticsParam param, CancellationToken cancellationToken = default)
        {
            var result = await Client.LoginStatistics(param, cancellationToken);
            return HandleResponse(result);
        }

        /// <summary>
        /// The token is named cancellation here but is forwarded to the client the same way.
        /// </summary>
        public async Task<object> ShareSuccessStatisticsAsync(CancellationToken cancellation = default)
        {
            var result = await Client.ShareSuccessStatisticsAsync(cancellation);
            return HandleResponse(result);
        }
    }
}

using LanvoBex.Mobile.Data.Models.AppRecord;

using Refit;

using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 应用访问记录API
    /// </summary>
    public interface IAppRecordApi
    {
        /// <summary>
        /// 获取应用访问记录数量
        /// </summary>
        /// <returns>返回结果</returns>
        [Post("/mobile/api/basedata/ssouserloginlog")]
        Task<ApiResponse<LoginStatisticsResultDto>> LoginStatistics([Body] LoginStatisticsParam param, CancellationToken cancellationToken = default);
        /// <summary>
        /// 记录每日分享成功
        /// </summary>
        /// <param name="cancellation">取消令牌</param>
        /// <returns>接口请求的返回值</returns>
        [Post("/mobile/api/sys/content/share")]
        Task<ApiResponse<object>> ShareSuccessStatisticsAsync(CancellationToken cancellation = default);
    }
}

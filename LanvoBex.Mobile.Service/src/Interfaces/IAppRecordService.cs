using LanvoBex.Mobile.Data.Models.AppRecord;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// app接口统计
    /// </summary>
    public interface IAppRecordService
    {
        /// <summary>
        /// 登录数据统计
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken">取消请求</param>
        /// <returns></returns>
        Task<LoginStatisticsResultDto> LoginStatisticsAsync(LoginStatisticsParam param, CancellationToken cancellationToken = default);
        /// <summary>
        /// app分享
        /// </summary>
        /// <returns></returns>
        Task<object> ShareSuccessStatisticsAsync(CancellationToken cancellation = default);
    }
}

/*
 * Declares Refit calls for app versions: a redeem-code lookup, a newest-version check per
 * platform, and a paged search of past versions.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Version;
using Refit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// CheckUpdate fills {type} in the path and sends version as a query value. For example,
    /// CheckUpdate(1, 105) requests /mobile/api/sys/appversion/platformtype/1?version=105. None of
    /// these methods takes a CancellationToken.
    /// </summary>
    public interface IVersionApi
    {
        #region 版本

        /// <summary>
        /// 获取兑换码
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/sys/appversionurl/notused")]
        Task<ApiResponse<RedeemCodeInfoDto>> GetRedeemCode();

        /// <summary>
        /// 检查最新版本
        /// </summary>
        /// <param name="version"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/appversion/platformtype/{type}")]
        Task<ApiResponse<VersionInfoDto>> CheckUpdate(int type, [Query] int version);

        /// <summary>
        /// 按条件查询历史版本
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/appversion/_search?pagesize={pagesize}&pagenum={pagenum}")]
        Task<ApiResponse<PagedResultDto<VersionInfoDto>>> GetHistoryVersions(
            [Body] VersionListCondition condition,
            [Query] int pagesize, [Query] int pagenum);

        #endregion
    }
}

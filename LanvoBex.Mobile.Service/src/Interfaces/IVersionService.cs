using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Version;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 版本升级服务接口
    /// </summary>
    public interface IVersionService
    {
        /// <summary>
        /// 根据客户端的版本检测最新版本
        /// </summary>
        /// <param name="platformType">平台类型</param>
        /// <param name="version">当前客户端版本号</param>
        /// <returns>最新版本信息</returns>
        Task<VersionInfoDto> CheckUpdateAsync(PlatformType platformType, int version);

        /// <summary>
        /// 查询历史版本信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="pagenum">页数</param>
        /// <returns>版本信息</returns>
        Task<List<VersionInfoDto>> GetHistoryVersionsAsync(VersionListCondition condition, int pagesize, int pagenum);

        /// <summary>
        /// 获取ios安装兑换码
        /// </summary>
        /// <returns>ios安装模型</returns>
        Task<RedeemCodeInfoDto> GetIosInstallRedeemCode();
    }
}

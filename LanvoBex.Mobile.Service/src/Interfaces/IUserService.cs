using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.User;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 用户相关接口
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// 会员积分
        /// </summary>
        /// <returns>积分实体</returns>
        Task<MemberIntegralDto> GetMemberIntegralAsync();

        /// <summary>
        /// 会员地址
        /// </summary>
        /// <returns>会员地址</returns>
        Task<string> GetMemberUrlAsync();

        /// <summary>
        /// 积分流水
        /// </summary>
        /// <param name="operationType">操作类型</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="pagenum">页码</param>
        /// <param name="sort">排序字段(使用逗号分隔，倒序使用"-"前缀)</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>积分流水分页结果</returns>
        Task<PagedResultDto<IntegralHistoryQueryResultDto>> SearchIntegralHistoryAsync(IntegralOperationType operationType, int pagesize = 10, int pagenum = 1, string sort = "", CancellationToken cancellationToken = default);

        /// <summary>
        /// 当前登录用户可用的集采集配功能
        /// </summary>
        /// <returns>集采集配功能</returns>
        Task<List<CollectionFunctionDto>> GetAppFunctionsByUserAsync();

        /// <summary>
        /// 保存用户功能
        /// </summary>
        /// <param name="request">功能列表</param>
        /// <returns>是否成功</returns>
        Task<bool> SaveFuctionsAsync(List<SaveFuctionRequest> request);

        /// <summary>
        /// 用户是否复合网(复合租户)
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>是否复合网</returns>
        Task<bool> IsCompositeFurNetAsync(CancellationToken cancellationToken = default);
    }
}

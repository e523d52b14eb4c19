using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.System;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.System;
using LanvoBex.Mobile.Data.Request.User;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 系统通用业务接口
    /// </summary>
    public interface ISystemService
    {
        /// <summary>
        /// 查询系统提示列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="paginate">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>系统提示列表</returns>
        Task<PagedResultDto<NoticeDto>> GetNoticeListAsync(NoticeQueryDto condition, QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 搜索消息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="paginate">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>消息列表</returns>
        Task<PagedResultDto<NoticeDto>> SearchNoticeAsync(NoticeQueryDto condition, QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 展示未读数量接口
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>未读消息数量</returns>
        Task<int> GetNoticeUnreadCountAsync(NoticeQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询收件箱接口
        /// </summary>
        /// <param name="queryDto">查询条件</param>
        /// <param name="pageParams">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>收件箱列表</returns>
        Task<List<InboxItemDto>> QueryInboxListAsync(InboxQueryDto queryDto, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取当前系统维护通知信息
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>返回当前系统维护通知信息</returns>
        Task<NoticeDto> GetSystemHaltNoticeAsync(CancellationToken cancellationToken = default);
    }
}

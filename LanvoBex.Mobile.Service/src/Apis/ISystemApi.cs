/*
 * Declares Refit calls for the system area. These cover paged notice lists, the current user's
 * notice search, unread counts, the server clock as a DateTime or a long timestamp, the inbox, and
 * the system-halt notice. Each method maps to one request and returns an ApiResponse wrapper.
 * Every member takes a CancellationToken that is passed to the HTTP send.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.System;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.System;
using LanvoBex.Mobile.Data.Request.User;
using Refit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// The two notice-list calls post the same NoticeQueryDto and paging shape and differ only in
    /// route; the count call takes the condition without paging. QueryInboxListAsync uses the
    /// mobile notice search route, not the system one. It returns a plain list rather than a paged
    /// result, so no total comes back with it. GetSystemHaltNoticeAsync puts noticeSysType in the
    /// query string because it is an unattributed simple parameter with no matching route
    /// placeholder. Calling it with "8" requests /mobile/api/sys/notice/systemhalt?noticeSysType=8.
    /// </summary>
    public interface ISystemApi
    {
        #region 通知公告

        /// <summary>
        /// 获取通知列表
        /// </summary>
        /// <param name="paginate"></param>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/notice/list")]
        Task<ApiResponse<PagedResultDto<NoticeDto>>> GetNoticeListAsync(
            [Body] NoticeQueryDto condition,
            QueryPageParams paginate,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取当前登录用户通知列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/notice/search")]
        Task<ApiResponse<PagedResultDto<NoticeDto>>> SearchNoticeAsync(
            [Body] NoticeQueryDto condition,
            QueryPageParams paginate,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取未读通知数量，查询条件：全部未读
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/notice/count")]
        Task<ApiResponse<int>> GetNoticeUnreadCountAsync(
            [Body] NoticeQueryDto condition,
            CancellationToken cancellationToken = default);

        #endregion
        
        #region 服务器时间

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/server/time")]
        Task<ApiResponse<DateTime>> GetServerTimeAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/server/timestamp")]
        Task<ApiResponse<long>> GetServerTimestampAsync(
            CancellationToken cancellationToken = default);

        #endregion

        #region 收件箱

        /// <summary>
        /// 获取收件箱列表
        /// </summary>
        /// <param name="queryDto"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/notice/search")]
        Task<ApiResponse<List<InboxItemDto>>> QueryInboxListAsync(
            [Body] InboxQueryDto queryDto,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        #endregion

        #region 系统停机

        /// <summary>
        /// 获取系统停机通知
        /// </summary>
        /// <param name="noticeSysType">枚举 APP系统类型：8移动APP，2远程</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sys/notice/systemhalt")]
        Task<ApiResponse<NoticeDto>> GetSystemHaltNoticeAsync(string noticeSysType,
            CancellationToken cancellationToken = default);

        #endregion
    }
}

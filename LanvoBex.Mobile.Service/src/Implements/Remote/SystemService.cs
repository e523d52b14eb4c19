/*
 * Implements ISystemService over ISystemApi for notices, the inbox and the system-halt notice.
 * Each method passes its arguments to the matching Client call and returns what HandleResponse
 * makes of the response. Only the halt-notice call supplies a value of its own, which is a fixed
 * key. No state is kept apart from the inherited client.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.System;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.System;
using LanvoBex.Mobile.Data.Request.User;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote;

/// <inheritdoc cref="ISystemService"/>
public class SystemService : BaseApiService<ISystemApi>, ISystemService
{

    /// <inheritdoc/>
    public async Task<PagedResultDto<NoticeDto>> GetNoticeListAsync(
        NoticeQueryDto condition,
        QueryPageParams paginate,
        CancellationToken cancellationToken = default)
    {
        // condition filters the notices and paginate selects the page; both pass through
        // unchanged, and the whole paged wrapper is returned.
        return HandleResponse(await Client.GetNoticeListAsync(condition, paginate, cancellationToken));
    }

    /// <inheritdoc/>
    public async Task<PagedResultDto<NoticeDto>> SearchNoticeAsync(
        NoticeQueryDto condition,
        QueryPageParams paginate, 
        CancellationToken cancellationToken = default)
    {
        // Same inputs and result type as GetNoticeListAsync, but it calls a different client
        // endpoint.
        return HandleResponse(await Client.SearchNoticeAsync(condition, paginate, cancellationToken));
    }

    /// <inheritdoc/>
    public async Task<int> GetNoticeUnreadCountAsync(
        NoticeQueryDto condition, 
        CancellationToken cancellationToken = default)
    {
        // Takes the notice condition without paging and returns a single count.
        return HandleResponse(await Client.GetNoticeUnreadCountAsync(condition, cancellationToken));
    }

    /// <summary>
    /// 获取收件箱信息列表
    /// </summary>
    public async Task<List<Data.Models.User.InboxItemDto>> QueryInboxListAsync(
        Data.Request.User.InboxQueryDto queryDto,
        QueryPageParams pageParams,
        CancellationToken cancellationToken = default)
    {
        // Unlike the notice calls, the inbox returns a plain list, so no paging totals come back.
        return HandleResponse(await Client.QueryInboxListAsync(queryDto, pageParams, cancellationToken));
    }

    /// <inheritdoc/>
    public async Task<NoticeDto> GetSystemHaltNoticeAsync(CancellationToken cancellationToken = default)
    {
        // The system-halt notice is always requested for the fixed "LANVOBEX" key; it cannot be
        // chosen by the caller.
        return HandleResponse(await Client.GetSystemHaltNoticeAsync("LANVOBEX", cancellationToken));
    }
}

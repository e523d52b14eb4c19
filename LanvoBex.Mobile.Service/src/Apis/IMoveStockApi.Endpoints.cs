/*
 * Declares Refit endpoints for move-stock bills typed with the ICStock models: paged searches by
 * date or by list, create, fetch, update, copy, cancel, withdraw audit and print. Create returns a
 * long, while update and copy return the bill as an ICStockDto. Copy and cancel take the bill id
 * in the path and use PUT.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request.MoveStock;
using Refit;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.MoveStock;

namespace LanvoBex.Mobile.Service.Apis
{
    public interface IMoveStockApi
    {
        /// <summary>
        /// 分页获取库存分页查询
        /// </summary>
        [Post("/mobile/api/inventory/movestock/search/date")]
        Task<ApiResponse<PagedResultDto<ICStockDto>>> GetDatePageListAsync([Body] ICStockQueryCondition condition, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This paged list search takes the same ICStockQueryCondition body as the date search and
        /// differs only in the list route segment. There is no separate paging parameter, so any
        /// paging values travel inside the condition.
        /// </summary>
        [Post("/mobile/api/inventory/movestock/search/list")]
        Task<ApiResponse<PagedResultDto<ICStockDto>>> GetPageListAsync([Body] ICStockQueryCondition condition, CancellationToken cancellationToken = default(CancellationToken));


        /// <summary>
        /// 新建移仓单
        /// </summary>
        [Post("/mobile/api/inventory/movestock/create")]
        Task<ApiResponse<long>> CreateAsync([Body] ICStockDto stock, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 获取移仓单详情
        /// </summary>
        [Get("/mobile/api/inventory/movestock/{id}")]
        Task<ApiResponse<ICStockDto>> GetAsync(long id, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 编辑移仓单
        /// </summary>
        [Put("/mobile/api/inventory/movestock/update")]
        Task<ApiResponse<ICStockDto>> UpdateAsync([Body] ICStockDto stock, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 复制移仓单
        /// </summary>
        [Put("/mobile/api/inventory/movestock/{billId}/copy")]
        Task<ApiResponse<ICStockDto>> CopyAsync(long billId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 作废移仓单
        /// </summary>
        [Put("/mobile/api/inventory/movestock/{billId}/cancel")]
        Task<ApiResponse<bool>> CancelAsync(long billId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 撤回移仓单
        /// </summary>
        [Post("/mobile/api/inventory/movestock/cancelaudit")]
        Task<ApiResponse<StockResult>> CancelAuditAsync([Body] StockOperatioQuery operationQuery, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Posts a ReportPrint body and reads the reply as a list of ICStockPrintQueryRetDto
        /// entries.
        /// </summary>
        [Post("/mobile/api/inventory/movestock/print")]
        Task<ApiResponse<List<ICStockPrintQueryRetDto>>> PrintAsync([Body] ReportPrint condition, CancellationToken cancellationToken = default(CancellationToken));
    }
}

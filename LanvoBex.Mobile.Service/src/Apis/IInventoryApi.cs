/*
 * Declares Refit endpoints for inventory work. They cover stock-transfer (move stock) bills, with
 * a date summary, paged search, fetch, create, update, cancel and recall. They also cover product
 * stock search and summary, delivery-bill list and detail, and a flag for showing instant
 * inventory cost. Every method returns a Refit ApiResponse, so callers read the status and the
 * content from that wrapper rather than getting the DTO directly.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Long ids are inserted into paths such as movestock/{id} by parameter name, and [Body]
    /// conditions are serialized as the request body. A QueryPageParams marked [Query] has its
    /// properties written into the query string next to that body. The movestock routes here are
    /// the same ones IMoveStockApi declares, but these methods read results into StockTransfer
    /// DTOs; create and update both yield a long rather than a bill. Cancel uses PUT with the id in
    /// the path, while recall uses POST with a CommonOperationRequestDto body.
    /// GetStockShowPermission takes no cancellation token.
    /// </summary>
    public interface IInventoryApi
    {
        /// <summary>
        /// 移仓单查询接口
        /// </summary>
        [Post("/mobile/api/inventory/movestock/search/date")]
        Task<ApiResponse<List<StockTransferSummaryDto>>> GetStockTransferSummaryAsync([Body] StockTransferQueryDto condition, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单查询（分页）接口
        /// </summary>
        [Post("/mobile/api/inventory/movestock/search/list")]
        Task<ApiResponse<PagedResultDto<StockTransferInfoDto>>> SearchStockTransferAsync([Body] StockTransferQueryDto condition, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单获取接口
        /// </summary>
        [Get("/mobile/api/inventory/movestock/{id}")]
        Task<ApiResponse<StockTransferInfoDto>> GetStockTransferAsync(long id, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单新增接口
        /// </summary>
        [Post("/mobile/api/inventory/movestock/create")]
        Task<ApiResponse<long>> CreateStockTransferAsync([Body] StockTransferEditDto request, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单更新接口
        /// </summary>
        [Put("/mobile/api/inventory/movestock/update")]
        Task<ApiResponse<long>> UpdateStockTransferAsync([Body] StockTransferEditDto request, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单作废接口
        /// </summary>
        [Put("/mobile/api/inventory/movestock/{id}/cancel")]
        Task<ApiResponse<bool>> CancelStockTransferAsync(long id, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 移仓单撤回接口
        /// </summary>
        [Post("/mobile/api/inventory/movestock/cancelaudit")]
        Task<ApiResponse<CommonOperationResultDto>> RecallStockTransferAsync([Body] CommonOperationRequestDto request, CancellationToken cancellationToken = default(CancellationToken));


        /// <summary>
        /// 产品库存查询（分页）接口
        /// </summary>
        [Post("/mobile/api/inventory/icstockbal/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<ProductStockResultDto>>> SearchProductStockAsync([Body] ProductStockQueryDto condition, [Query] QueryPageParams pagination = null, CancellationToken cancellationToken = default(CancellationToken));
        #region V1.4.0新增
        /// <summary>
        /// 库存概况查询接口
        /// </summary>
        [Post("/mobile/api/inventory/icstockbal/_mobile/summary")]
        Task<ApiResponse<ProductStockSummaryDto>> GetProductStockSummaryAsync([Body] ProductStockQueryDto condition, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region V1.18.0 新增属性
        /// <summary>
        /// V1.18.0 根据配送单id或者日期获取配送单列表信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagination"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/vansalestandard/list")]
        Task<ApiResponse<List<StockTransferStandardResultDto>>> SearchStockTransferStandardAsync([Body] StockTransferStandardQueryDto condition, [Query] QueryPageParams pagination = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// V1.18.0 获取配送单详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/vansalestandard/detail/{id}")]
        Task<ApiResponse<StockTransferStandardResultDto>> GetStockTransferStandardAsync(long id, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// V1.18.0 查询是否开启即时库存成本权限
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/inventory/icstockbal/permission/instantinventorycost")]
        Task<ApiResponse<bool>> GetStockShowPermission();
        #endregion
    }
}

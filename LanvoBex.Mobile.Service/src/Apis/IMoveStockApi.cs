using LanvoBex.Mobile.Data.Models.MoveStock;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.MoveStock;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 移位（调拨）接口。
    /// </summary>
    public interface IMoveStockApi
    {
        /// <summary>
        /// 调拨分页查询（按单据日期）。
        /// </summary>
        [Post("/api/MoveStock/GetDatePageList")]
        Task<ApiResponse<PagedResultDto<ICStockDto>>> GetDatePageListAsync(
            [Body] ICStockQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>调拨列表查询（高级查询）。</summary>
        [Post("/api/MoveStock/GetPageList")]
        Task<ApiResponse<PagedResultDto<ICStockDto>>> GetPageListAsync(
            [Body] ICStockQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>调拨新增。</summary>
        [Post("/api/MoveStock/Create")]
        Task<ApiResponse<long>> CreateAsync([Body] ICStockDto stock, CancellationToken cancellationToken = default);

        /// <summary>调拨查看 / 带出。</summary>
        [Post("/api/MoveStock/Get")]
        Task<ApiResponse<ICStockDto>> GetAsync([Body(BodySerializationMethod.UrlEncoded)] long id, CancellationToken cancellationToken = default);

        /// <summary>调拨修改。</summary>
        [Post("/api/MoveStock/Update")]
        Task<ApiResponse<ICStockDto>> UpdateAsync([Body] ICStockDto stock, CancellationToken cancellationToken = default);

        /// <summary>调拨从草稿复制为新单。</summary>
        [Post("/api/MoveStock/Copy")]
        Task<ApiResponse<ICStockDto>> CopyAsync([Body(BodySerializationMethod.UrlEncoded)] long billId, CancellationToken cancellationToken = default);

        /// <summary>调拨作废。</summary>
        [Post("/api/MoveStock/Cancel")]
        Task<ApiResponse<bool>> CancelAsync([Body(BodySerializationMethod.UrlEncoded)] long billId, CancellationToken cancellationToken = default);

        /// <summary>调拨撤审核。</summary>
        [Post("/api/MoveStock/CancelAudit")]
        Task<ApiResponse<StockResult>> CancelAuditAsync([Body] StockOperatioQuery operationQuery, CancellationToken cancellationToken = default);

        /// <summary>调拨打印。</summary>
        [Post("/api/MoveStock/Print")]
        Task<ApiResponse<List<ICStockPrintQueryRetDto>>> PrintAsync([Body] ReportPrint condition, CancellationToken cancellationToken = default);
    }
}

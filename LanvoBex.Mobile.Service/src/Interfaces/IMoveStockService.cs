using Refit;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.MoveStock;
using LanvoBex.Mobile.Data.Request.MoveStock;

using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 调拨单
    /// </summary>
    public interface IMoveStockService
    {
        /// <summary>
        /// 调拨单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<PagedResultDto<ICStockDto>> GetDatePageListAsync([Body] ICStockQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 调拨单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<PagedResultDto<ICStockDto>> GetPageListAsync(ICStockQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 新建调拨单
        /// </summary>
        /// <returns></returns>
        Task<long> CreateAsync(ICStockDto stock, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据单据Id获取调拨单
        /// </summary>
        /// <returns></returns>
        Task<ICStockDto> GetAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 更新调拨单
        /// </summary>
        /// <returns></returns>
        Task<ICStockDto> UpdateAsync(ICStockDto stock, CancellationToken cancellationToken = default);

        /// <summary>
        /// 复制调拨单
        /// </summary>
        /// <returns></returns>
        Task<ICStockDto> CopyAsync(long billId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 作废调拨单
        /// </summary>
        /// <returns></returns>
        Task<bool> CancelAsync(long billId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 调拨单撤销审核
        /// </summary>
        /// <returns></returns>
        Task<StockResult> CancelAuditAsync(StockOperatioQuery operationQuery, CancellationToken cancellationToken = default);

    }

}

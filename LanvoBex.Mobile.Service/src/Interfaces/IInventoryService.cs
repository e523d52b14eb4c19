using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Contract for stock transfer bills and product stock queries. Stock transfers can be listed,
    /// searched, read, created, updated, cancelled and recalled; recall needs both the bill id and
    /// the bill number. The product stock search and the standard bill search are paged, with a
    /// page size of 10 unless one is given. Product stock is queried per warehouse type.
    /// GetStockShowPermission answers whether the stock button is shown.
    /// </summary>
    public interface IInventoryService
    {
        /// <summary>
        /// Get stock transfer list.
        /// </summary>
        /// <param name="condition">Query conditions</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<StockTransferSummaryDto>> GetStockTransferSummaryAsync(StockTransferQueryDto condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Get search stock transfer datas.
        /// </summary>
        /// <param name="condition">Query conditions</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<StockTransferInfoDto>> SearchStockTransferAsync(StockTransferQueryDto condition,
            CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Get stock transfer info.
        /// </summary>
        /// <param name="id">Stock transfer id.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<StockTransferInfoDto> GetStockTransferAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create stock transfer bill.
        /// </summary>
        /// <param name="request">Bill info.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        /// <returns>New bill id related The customer.</returns>
        Task<long> CreateStockTransferAsync(StockTransferEditDto request,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Update stock transfer bill.
        /// </summary>
        /// <param name="request">Bill info.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<long> UpdateStockTransferAsync(StockTransferEditDto request,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel stock transfer bill.
        /// </summary>
        /// <param name="id">Bill id.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<bool> CancelStockTransferAsync(long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Recall stock transfer bill.
        /// </summary>
        /// <param name="id">Bill id.</param>
        /// <param name="billNo">Bill no.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<CommonOperationResultDto> RecallStockTransferAsync(long id,string billNo,
            CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Search for query product inventory data.
        /// </summary>
        /// <param name="condition">Query condition.</param>
        /// <param name="warehouseType">WarehouseType type</param>
        /// <param name="page">The page.</param>
        /// <param name="size">The size.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition,WarehouseTypeEnum warehouseType, int page,
            int size = 10, CancellationToken cancellationToken = default);


        /// <summary>
        /// Get product stock summary.
        /// </summary>
        /// <param name="condition">Query condition.</param>
        /// <param name="warehouseType">WarehouseType type.</param>
        /// <param name="cancellationToken">Token used to cancel this request.</param>
        Task<ProductStockSummaryDto> GetProductStockSummaryAsync(ProductStockQueryDto condition,WarehouseTypeEnum warehouseType,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Get stock transfer bills
        /// </summary>
        /// <param name="condition">Query condition.</param>
        /// <param name="page">The page.</param>
        /// <param name="size">The size.</param>
        Task<List<StockTransferStandardResultDto>> SearchStockTransferStandardAsync(StockTransferStandardQueryDto condition, int page,
            int size = 10);

        /// <summary>
        /// Get stock transfer bill detail.
        /// </summary>
        /// <param name="id">Bill id</param>
        Task<StockTransferStandardResultDto> GetStockTransferStandardAsync(long id);


        /// <summary>
        /// Get if show stock button
        /// </summary>
        Task<bool> GetStockShowPermission();
    }
}

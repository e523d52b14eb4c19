/*
 * Serves product stock searches and stock totals by handing both calls to a ProductService built
 * over the same database context.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{


    public partial class InventoryAppService
    {
        private readonly DbContextBase _dbContext;
        private readonly ProductService _productService;
        public InventoryAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            // The product service is created here from the injected context, so both methods query
            // through the same context.
            _productService = new ProductService(dbContext);
        }
        /// <summary>
        /// Condition, warehouse type, page and size pass through unchanged; size defaults to 10
        /// when omitted.
        /// </summary>
        public async Task<System.Collections.Generic.List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, int page, int size = 10, CancellationToken cancellationToken = default)
        {

            return await _productService.SearchProductStockAsync(condition, warehouseType, page, size, cancellationToken);
        }

        /// <summary>
        /// Returns the stock summary that ProductService computes for the same kind of query
        /// condition used by the search.
        /// </summary>
        public async Task<ProductStockSummaryDto> SumProductStock(ProductStockQueryDto condition, CancellationToken cancellationToken = default)
        {
            return await _productService.SumProductStock(condition, cancellationToken);
        }

    }
}

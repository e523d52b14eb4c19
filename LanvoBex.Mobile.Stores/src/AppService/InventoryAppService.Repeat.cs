/*
 * Exposes product stock search and stock totals by passing each query unchanged to a
 * ProductService that is built over the same database context given to the constructor.
 */
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Data.Enums;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Threading;

namespace LanvoBex.Mobile.Stores.AppService
{
    public class InventoryAppService
    {
        private readonly DbContextBase _dbContext;
        private readonly ProductService _productService;

        public InventoryAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            // The service is created here instead of being injected, so it always works on the
            // caller's context instance.
            _productService = new ProductService(dbContext);
        }

        /// <summary>
        /// Page, size (default 10) and warehouse type pass through without checks.
        /// </summary>
        public async Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, int page, int size = 10, CancellationToken cancellationToken = default)
        {
            return await _productService.SearchProductStockAsync(condition, warehouseType, page, size, cancellationToken);
        }

        /// <summary>
        /// Unlike the search, this takes no warehouse type or paging.
        /// </summary>
        public async Task<ProductStockSummaryDto> SumProductStock(ProductStockQueryDto condition, CancellationToken cancellationToken = default)
        {
            return await _productService.SumProductStock(condition, cancellationToken);
        }
    }
}

using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Answers store self-pick warehouse stock queries from local data when no distributor filter is set, and
    /// sends every other case to the server.
    /// </summary>
    public class LocalInventoryService:InventoryService
    {
        private readonly InventoryAppService _inventoryAppService;
        public LocalInventoryService()
        {
            _inventoryAppService= StoreRoom.Default.GetService<InventoryAppService>();
        }

        public override async Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, int page, int size = 10, CancellationToken cancellationToken = default)
        {
            // The local store answers only store self-pick warehouse queries with no distributors selected; a null list
            // and an empty list mean the same thing.
            if (warehouseType == WarehouseTypeEnum.StoreSelfPickWarehouse && (condition.DistributorIds == null || condition.DistributorIds.Count < 1))
            {
                return await _inventoryAppService.SearchProductStockAsync(condition, warehouseType, page, size, cancellationToken);
            }
            else
            {
                // Page and size go to the server unchanged; the empty string is the third argument
                // of the page parameters.
                var pagination = new Data.Request.Query.QueryPageParams(page, size, "");
                var apiResult = await Client.SearchProductStockAsync(condition, pagination, cancellationToken);
                var result = HandleResponse(apiResult);
                // A failed or empty response gives an empty list, never null.
                return result?.Items ?? new List<ProductStockResultDto>();
            }
        }

        public override async Task<ProductStockSummaryDto> GetProductStockSummaryAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, CancellationToken cancellationToken = default)
        {
            // Uses the same self-pick warehouse and no-distributor rule as the search, so the totals and the list
            // always come from the same source.
            if (warehouseType == WarehouseTypeEnum.StoreSelfPickWarehouse && (condition.DistributorIds == null || condition.DistributorIds.Count < 1))
            {
                return await _inventoryAppService.SumProductStock(condition, cancellationToken);
            }
            else
            {
                return await base.GetProductStockSummaryAsync(condition, warehouseType, cancellationToken);
            }
        }
    }
}

/*
 * Implements inventory operations by forwarding each call to the Client of
 * BaseApiService<IInventoryApi> and returning what HandleResponse yields for the response.
 * Transfer bills can be summarised, searched, fetched, created, updated, cancelled and recalled,
 * and separate calls cover the standard transfer endpoints. Product stock search and summary are
 * the exception: for a store self-pick warehouse with no distributor ids they are answered by a
 * locally resolved InventoryAppService instead of the remote client. Paged calls wrap page and
 * size in a QueryPageParams before sending.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class InventoryService : BaseApiService<IInventoryApi>, IInventoryService
    {

        /// <summary>
        /// Resolved from the default StoreRoom when the service instance is constructed, and used
        /// only by the two product stock methods below.
        /// </summary>
        private readonly InventoryAppService _inventoryAppService =
            StoreRoom.Default.GetService<InventoryAppService>();
        /// <summary>
        /// 汇总查询调拨单
        /// </summary>
        public virtual async Task<List<StockTransferSummaryDto>> GetStockTransferSummaryAsync(
            StockTransferQueryDto condition, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetStockTransferSummaryAsync(condition, cancellationToken));
        }
        /// <summary>
        /// 查询调拨单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual async Task<List<StockTransferInfoDto>> SearchStockTransferAsync(StockTransferQueryDto condition ,CancellationToken cancellationToken = default)
        {
            var response= await Client.SearchStockTransferAsync(condition, cancellationToken);
            var result = HandleResponse(response);
            // The search response wraps its rows; only the Items list is returned to the caller.
            return result.Items;
        }

        /// <summary>
        /// 查询调拨单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual async Task<StockTransferInfoDto> GetStockTransferAsync(long id,CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetStockTransferAsync(id, cancellationToken));
        }

        /// <summary>
        /// 创建调拨单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<long> CreateStockTransferAsync( StockTransferEditDto request, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.CreateStockTransferAsync(request, cancellationToken));
        }

        /// <summary>
        /// 更新调拨单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<long> UpdateStockTransferAsync(StockTransferEditDto request, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.UpdateStockTransferAsync(request, cancellationToken));
        }

        /// <summary>
        /// 撤销调拨单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual async Task<bool> CancelStockTransferAsync(long id, CancellationToken cancellationToken = default)
        {
            var response = await Client.CancelStockTransferAsync(id, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 收回调拨单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public async Task<CommonOperationResultDto> RecallStockTransferAsync(  long id, string billNo, CancellationToken cancellationToken = default)
        {
            // The bill type is fixed to MoveStock, so this path only recalls transfer
            // bills by id and bill number.
            var request = new CommonOperationRequestDto(id, billNo, BillTypeSubEnum.MoveStock);
            return HandleResponse(await Client.RecallStockTransferAsync(request, cancellationToken));
        }

        /// <summary>
        /// 库存商品查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="warehouseType"></param>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public virtual async Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, int page, int size = 10, CancellationToken cancellationToken = default)
        {

            // Stock for a store self-pick warehouse is read locally unless distributor ids are
            // given, and a null or empty DistributorIds both count as none; for example
            // StoreSelfPickWarehouse with an empty list goes local, while the same warehouse with
            // one id goes to the remote API.
            if (warehouseType == WarehouseTypeEnum.StoreSelfPickWarehouse &&
            (condition.DistributorIds == null || condition.DistributorIds.Count < 1))
            {
                // The local path takes page and size directly rather than a QueryPageParams.
                return await _inventoryAppService.SearchProductStockAsync(condition, warehouseType, page, size, cancellationToken);
            }
            // Page and size, with size defaulting to 10, are wrapped for the remote query; for
            // example page 2 with the default size sends QueryPageParams(2, 10).
            var pagination = new QueryPageParams(page, size);
            var result = HandleResponse(await Client.SearchProductStockAsync(condition, pagination, cancellationToken));

            // A null result or null Items yields an empty list, so the remote path never returns
            // null to callers.
            return result?.Items?? new List<ProductStockResultDto>();

        }

        /// <summary>
        /// Applies the same local-or-remote rule as SearchProductStockAsync, so the totals and the
        /// listed rows come from the same source for a given warehouse type and distributor filter.
        /// </summary>
        public virtual async Task<ProductStockSummaryDto> GetProductStockSummaryAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, CancellationToken cancellationToken = default)
        {
            if (warehouseType == WarehouseTypeEnum.StoreSelfPickWarehouse &&
              (condition.DistributorIds == null || condition.DistributorIds.Count < 1))
            {
                return await _inventoryAppService.SumProductStock(condition, cancellationToken);

            }
            return HandleResponse(await Client.GetProductStockSummaryAsync(condition, cancellationToken));
        }
        /// <summary>
        /// 新版调拨单查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public async Task<List<StockTransferStandardResultDto>> SearchStockTransferStandardAsync(StockTransferStandardQueryDto condition, int page, int size = 10)
        {
            // Unlike the other paged search, this path takes no cancellation token and passes none
            // to the client.
            var pagination = new QueryPageParams(page, size);
            return HandleResponse(await Client.SearchStockTransferStandardAsync(condition, pagination));
        }

        /// <summary>
        /// 新版获取调拨单详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<StockTransferStandardResultDto> GetStockTransferStandardAsync(long id)
        {
            return HandleResponse(await Client.GetStockTransferStandardAsync(id));
        }


        /// <summary>
        /// Returns the permission flag from the remote call as HandleResponse yields it.
        /// </summary>
        public async Task<bool> GetStockShowPermission()
        {
            return HandleResponse(await Client.GetStockShowPermission());
        }
    }
}

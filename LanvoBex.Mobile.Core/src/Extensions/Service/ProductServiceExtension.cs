using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.Extensions.Service
{
    /// <summary>
    /// Lookups on the product service whose answers are kept for the session.
    /// </summary>
    public static class ProductServiceExtension
    {
        private static readonly ConcurrentDictionary<long, bool> _warehouseTobCache = new ConcurrentDictionary<long, bool>();

        /// <summary>
        /// Whether the warehouse serves ToB customers; asked once per warehouse.
        /// </summary>
        public static async Task<bool> IsWarehouseTobAsync(this IProductService service, long warehouseId)
        {
            if (_warehouseTobCache.TryGetValue(warehouseId, out var isTob))
            {
                return isTob;
            }
            isTob = await service.GetIsWarehouseTobAsync(warehouseId);
            _warehouseTobCache[warehouseId] = isTob;
            return isTob;
        }

        private static readonly ConcurrentDictionary<(long CustomerId, long ProductId), HotSellingProdResDto> _hotSellingCache =
            new ConcurrentDictionary<(long CustomerId, long ProductId), HotSellingProdResDto>();

        /// <summary>
        /// Asks which of the customer's products sell best and keeps the answers.
        /// </summary>
        public static async Task CacheHotSellingProductsAsync(this IProductService service, HotSellingProdReqDto dto)
        {
            if (dto?.ProductIds == null || dto.ProductIds.Count == 0) return;
            var results = await service.GetHotSellingProductsAsync(dto) ?? new List<HotSellingProdResDto>();
            foreach (var result in results)
            {
                _hotSellingCache[(dto.CustomerId, result.ProductId)] = result;
            }
        }

        /// <summary>
        /// Whether the product sells best for the customer; kept answers first, else asked.
        /// </summary>
        public static async Task<HotSellingProdResDto> FindHotSellingProductAsync(this IProductService service, long customerId, long productId)
        {
            if (!_hotSellingCache.TryGetValue((customerId, productId), out var result))
            {
                await service.CacheHotSellingProductsAsync(new HotSellingProdReqDto { CustomerId = customerId, ProductIds = new List<long> { productId } });
                _hotSellingCache.TryGetValue((customerId, productId), out result);
            }
            return result ?? new HotSellingProdResDto { ProductId = productId };
        }

        /// <summary>
        /// Forgets what was kept, so the next lookups ask the service again.
        /// </summary>
        public static void ClearProductStockCache(IProductService service)
        {
            _warehouseTobCache.Clear();
            _hotSellingCache.Clear();
        }
    }
}

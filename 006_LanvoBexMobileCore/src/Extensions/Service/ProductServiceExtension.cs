using System.Collections.Concurrent;
using System.Threading.Tasks;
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

        /// <summary>
        /// Forgets what was kept, so the next lookups ask the service again.
        /// </summary>
        public static void ClearProductStockCache(IProductService service)
        {
            _warehouseTobCache.Clear();
        }
    }
}

using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class DeliveryTypeService : BaseService<long, DeliveryTypeEntity>, IDeliveryTypeService
    {
        public DeliveryTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }
        /// <summary>
        /// Keyed by Code, so a duplicate or null Code throws; ordering by Id does not affect the
        /// dictionary lookups.
        /// </summary>
        public async Task<Dictionary<string, string>> GetDictionaryAsync()
        {
            var orderRouteTypes_Data = await Repository.GetEntitiesAsync(query =>
            { return query.OrderBy(entity => entity.Id); });
            Dictionary<string, string> paths = orderRouteTypes_Data.ToDictionary(t => t.Code, t => t.Name);
            return paths;
        }
    }
}

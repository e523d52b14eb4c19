using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class BillTypeSubService : BaseService<long, BillTypeSubEntity>
    {
        public BillTypeSubService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        /// <summary>
        /// ToDictionary throws if two rows share an Id.
        /// </summary>
        public async Task<Dictionary<long, string>> GetDictionaryAsync()
        {
            var orderRouteTypes_Data = await Repository.GetEntitiesAsync(query =>
            { return query.OrderBy(entity => entity.Id); });         
            return orderRouteTypes_Data.ToDictionary(t => t.Id, t => t.Name);

        }
    }
}

/*
 * Exposes CustomerSaleProdLineEntity keyed by long through BaseService with no overrides, so every
 * hook keeps its base behaviour.
 */
using LanvoBex.Mobile.Data.Storage;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerSaleProdLineService : BaseService<long, CustomerSaleProdLineEntity>, ICustomerSaleProdLineService
    {
        public CustomerSaleProdLineService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

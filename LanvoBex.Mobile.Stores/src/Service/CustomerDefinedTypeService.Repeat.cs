/*
 * Exposes CustomerDefinedTypeEntity keyed by long through BaseService, adding nothing beyond
 * passing the context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerDefinedTypeService : BaseService<long, CustomerDefinedTypeEntity>, ICustomerDefinedTypeService
    {
        public CustomerDefinedTypeService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

/*
 * Exposes the customer defined type entity, keyed by long, through the base service with no added
 * queries or overrides.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerDefinedTypeService:BaseService<long,CustomerDefinedTypeEntity>,ICustomerDefinedTypeService
    {
        public CustomerDefinedTypeService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

/*
 * Data service for CustomerStdContactEntity rows keyed by long, with all behaviour inherited from
 * BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerStdContactService : BaseService<long, CustomerStdContactEntity>
    {
        public CustomerStdContactService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

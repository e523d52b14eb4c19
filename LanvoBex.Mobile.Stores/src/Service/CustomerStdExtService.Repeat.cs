/*
 * Data service for CustomerStdExtEntity rows keyed by long, exposed through
 * ICustomerStdExtService, with all behaviour taken from BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerStdExtService : BaseService<long, CustomerStdExtEntity>, ICustomerStdExtService
    {
        public CustomerStdExtService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

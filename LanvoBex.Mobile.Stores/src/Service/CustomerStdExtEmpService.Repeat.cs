/*
 * Data service for CustomerStdExtEmpEntity rows keyed by long; it adds nothing beyond the
 * BaseService constructor.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerStdExtEmpService : BaseService<long, CustomerStdExtEmpEntity>
    {
        public CustomerStdExtEmpService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

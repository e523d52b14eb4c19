/*
 * CustomerLevelEntity rows keyed by long, exposed through ICustomerLevelService; this part adds no
 * overrides to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerLevelService : BaseService<long, CustomerLevelEntity>, ICustomerLevelService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public CustomerLevelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

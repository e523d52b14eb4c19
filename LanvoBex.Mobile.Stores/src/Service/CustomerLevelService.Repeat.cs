using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer levels.
    /// </summary>
    public class CustomerLevelService : BaseService<long, CustomerLevelEntity>, ICustomerLevelService
    {
        public CustomerLevelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

    }
}

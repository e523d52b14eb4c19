using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer types.
    /// </summary>
    public class CustomerTypeService : BaseService<long, CustomerTypeEntity>, ICustomerTypeService
    {
        public CustomerTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

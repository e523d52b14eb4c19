using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer channel types.
    /// </summary>
    public class CustomerChannelTypeService : BaseService<long, CustomerChannelTypeEntity>, ICustomerChannelTypeService
    {
        public CustomerChannelTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for the customer type-channel type relation.
    /// </summary>
    public class CustomerTypeChannelTypeRelService : BaseService<long, CustomerTypeChannelTypeRelEntity>, ICustomerTypeChannelTypeRelService
    {
        public CustomerTypeChannelTypeRelService(DbContextBase dbContextBase)
       : base(dbContextBase)
        {
        }
    }
}

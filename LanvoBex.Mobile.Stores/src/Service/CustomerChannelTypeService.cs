/*
 * CustomerChannelTypeEntity rows keyed by long, exposed through ICustomerChannelTypeService; this
 * part adds no overrides to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerChannelTypeService : BaseService<long, CustomerChannelTypeEntity>, ICustomerChannelTypeService
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public CustomerChannelTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

/*
 * CustomerIndustryEntity rows keyed by long, exposed through ICustomerIndustryService; this part
 * adds no overrides to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerIndustryService : BaseService<long, CustomerIndustryEntity>, ICustomerIndustryService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public CustomerIndustryService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

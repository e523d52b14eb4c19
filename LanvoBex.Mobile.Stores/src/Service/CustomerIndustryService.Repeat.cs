using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer industries.
    /// </summary>
    public class CustomerIndustryService : BaseService<long, CustomerIndustryEntity>, ICustomerIndustryService
    {
        public CustomerIndustryService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

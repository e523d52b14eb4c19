using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for industry types.
    /// </summary>
    public class CustomerIndustryTypeService : BaseService<long, CustomerIndustryTypeEntity>
    {
        public CustomerIndustryTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

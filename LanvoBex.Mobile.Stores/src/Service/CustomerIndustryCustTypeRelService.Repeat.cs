using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for the industry-customer type relation.
    /// </summary>
    public class CustomerIndustryCustTypeRelService : BaseService<long, CustomerIndustryCustTypeRelEntity>
    {
        public CustomerIndustryCustTypeRelService(DbContextBase dbContextBase)
       : base(dbContextBase)
        {
        }
    }
}

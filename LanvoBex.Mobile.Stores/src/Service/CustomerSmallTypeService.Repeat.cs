using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer small types.
    /// </summary>
    public class CustomerSmallTypeService : BaseService<long, CustomerSmallTypeEntity>
    {
        public CustomerSmallTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

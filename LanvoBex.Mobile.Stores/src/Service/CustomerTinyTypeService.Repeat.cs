using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer tiny types.
    /// </summary>
    public class CustomerTinyTypeService : BaseService<long, CustomerTinyTypeEntity>
    {
        public CustomerTinyTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

    }
}

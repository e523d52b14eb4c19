using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for bill types.
    /// </summary>
    public class BillTypeService : BaseService<long, BillTypeEntity>
    {
        public BillTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {

        }
    }
}

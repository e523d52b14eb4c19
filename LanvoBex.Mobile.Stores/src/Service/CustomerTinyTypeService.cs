/*
 * Gives CustomerTinyTypeEntity rows long-keyed BaseService storage. Its only addition is a
 * constructor that forwards the DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerTinyTypeService : BaseService<long, CustomerTinyTypeEntity>
    {
        public CustomerTinyTypeService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}

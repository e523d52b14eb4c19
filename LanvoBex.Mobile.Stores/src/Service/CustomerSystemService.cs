using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;


namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for customer systems.
    /// </summary>
    public class CustomerSystemService : BaseService<long, CustomerSystemEntity>
    {
        public CustomerSystemService(DbContextBase dbContextBase)
           : base(dbContextBase)
        {

        }
    }
}

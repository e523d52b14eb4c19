using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;


namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for chain systems.
    /// </summary>
    public class ChainSystemService : BaseService<long, ChainSystemEntity>
    {
        public ChainSystemService(DbContextBase dbContextBase)
           : base(dbContextBase)
        {

        }
    }
}

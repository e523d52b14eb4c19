using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for distributors.
    /// </summary>
    public class DistributorService : BaseService<long, DistributorEntity>, IDistributorService
    {
        public DistributorService(DbContextBase dbContextBase)
      : base(dbContextBase)
        {
        }
    }
}

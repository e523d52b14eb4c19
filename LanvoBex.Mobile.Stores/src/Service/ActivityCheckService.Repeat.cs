using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for activity check records, with no overrides.
    /// </summary>
    public class ActivityCheckService : BaseService<long, ActivityCheckEntity>, IActivityCheckService
    {
        public ActivityCheckService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

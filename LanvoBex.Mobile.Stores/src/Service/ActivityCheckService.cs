/*
 * ActivityCheckEntity rows keyed by long; this part adds no overrides, so storage behaviour comes
 * from BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ActivityCheckService : BaseService<long, ActivityCheckEntity>, IActivityCheckService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public ActivityCheckService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

/*
 * CustomerIndustryCustTypeRelEntity rows keyed by long; storage behaviour comes from BaseService,
 * with no overrides here.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerIndustryCustTypeRelService : BaseService<long, CustomerIndustryCustTypeRelEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public CustomerIndustryCustTypeRelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

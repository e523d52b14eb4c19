/*
 * CustomerSmallTypeEntity rows keyed by long; storage behaviour is inherited from BaseService
 * without overrides.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerSmallTypeService : BaseService<long, CustomerSmallTypeEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public CustomerSmallTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

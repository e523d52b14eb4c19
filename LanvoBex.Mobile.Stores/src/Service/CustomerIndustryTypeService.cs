/*
 * CustomerIndustryTypeEntity rows keyed by long; storage behaviour is inherited from BaseService
 * without overrides.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerIndustryTypeService : BaseService<long, CustomerIndustryTypeEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public CustomerIndustryTypeService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

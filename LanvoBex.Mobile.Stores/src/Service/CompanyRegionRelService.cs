/*
 * CompanyRegionRelEntity rows keyed by long, exposed through ICompanyRegionRelService; this part
 * adds no overrides to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CompanyRegionRelService : BaseService<long, CompanyRegionRelEntity>, ICompanyRegionRelService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public CompanyRegionRelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

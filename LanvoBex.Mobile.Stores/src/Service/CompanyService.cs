/*
 * CompanyEntity rows keyed by long, exposed through ICompanyService; this part adds no overrides
 * to BaseService.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CompanyService : BaseService<long, CompanyEntity>, ICompanyService
    {
        /// <summary>
        /// The context goes straight to BaseService.
        /// </summary>
        public CompanyService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

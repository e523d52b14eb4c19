using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for the company-region relation.
    /// </summary>
    public class CompanyRegionRelService: BaseService<long, CompanyRegionRelEntity>, ICompanyRegionRelService
    {
        public CompanyRegionRelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

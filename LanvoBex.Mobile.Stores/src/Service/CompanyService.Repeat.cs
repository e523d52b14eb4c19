using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for companies.
    /// </summary>
    public class CompanyService : BaseService<long, CompanyEntity>, ICompanyService
    {
        public CompanyService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}

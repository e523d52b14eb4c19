using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface.SaleBill;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// ProductCompanyUseFrequencyService
    /// </summary>
    public class ProductCompanyUseFrequencyService : BaseService<long, ProductCompanyUseFrequencyEntity>,
        IProductCompanyUseFrequencyService
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="dbContextBase"></param>
        public ProductCompanyUseFrequencyService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

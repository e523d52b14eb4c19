/*
 * Serves ProductUseFrequencyEntity storage through BaseService and exposes it as
 * IProductUseFrequencyService, with no members of its own.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface.SaleBill;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// ProductUseFrequencyService
    /// </summary>
    public class ProductUseFrequencyService : BaseService<long, ProductUseFrequencyEntity>, IProductUseFrequencyService
    {
        public ProductUseFrequencyService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}

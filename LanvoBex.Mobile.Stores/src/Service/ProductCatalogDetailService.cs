/*
 * Exposes ProductCatalogDetailEntity records, keyed by long, as IProductCatalogDetailService, with
 * all behaviour inherited unchanged from BaseService on the given DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProductCatalogDetailService : BaseService<long, ProductCatalogDetailEntity>, IProductCatalogDetailService
    {
        public ProductCatalogDetailService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}

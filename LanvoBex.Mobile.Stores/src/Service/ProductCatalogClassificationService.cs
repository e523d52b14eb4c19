/*
 * Exposes ProductCatalogClassificationEntity records, keyed by long, as
 * IProductCatalogClassificationService, with all behaviour inherited unchanged from BaseService on
 * the given DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProductCatalogClassificationService : BaseService<long, ProductCatalogClassificationEntity>, IProductCatalogClassificationService
    {
        public ProductCatalogClassificationService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}

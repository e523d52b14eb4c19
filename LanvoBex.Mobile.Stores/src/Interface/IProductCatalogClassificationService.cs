using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProductCatalogClassificationService : IBaseService<long, ProductCatalogClassificationEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProductCatalogDetailService : IBaseService<long, ProductCatalogDetailEntity>
    {
    }
}

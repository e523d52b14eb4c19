using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProductCatalogStatisticsService : IBaseService<long, ProductCatalogStatisticsEntity>
    {
    }
}

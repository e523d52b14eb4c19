using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IUserProductFavoritesCreateOrUpdateService : IBaseService<long, UserProductFavoriteEntity>
    {
    }
}

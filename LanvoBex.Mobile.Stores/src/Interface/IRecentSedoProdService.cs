using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IRecentSedoProdService : IBaseService<long, RecentSedoProdEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IDistributorService : IBaseService<long, DistributorEntity>
    {
    }
}

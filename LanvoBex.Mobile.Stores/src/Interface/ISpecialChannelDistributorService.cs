using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISpecialChannelDistributorService : IBaseService<long, SpecialChannelDistributorEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IStandardMarketSaleProdService : IBaseService<long, StandardMarketSaleProdEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IPriceSetDetailService : IBaseService<long, PriceSetDetailEntity>
    {
    }
}

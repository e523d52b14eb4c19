using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IPriceSetService : IBaseService<long, PriceSetEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IPriceSetCustTypeRelService : IBaseService<long, PriceSetCustTypeRelEntity>
    {
    }
}

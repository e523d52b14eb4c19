using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IPriceSetCustomerRelService : IBaseService<long, PriceSetCustomerRelEntity>
    {
    }
}

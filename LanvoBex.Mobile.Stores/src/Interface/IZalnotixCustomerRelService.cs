using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IZalnotixCustomerRelService : IBaseService<long, ZalnotixCustomerRelEntity>
    {
    }
}

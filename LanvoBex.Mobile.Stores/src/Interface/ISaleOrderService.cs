using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISaleOrderService : IBaseService<long, SaleOrderEntity>
    {
    }
}

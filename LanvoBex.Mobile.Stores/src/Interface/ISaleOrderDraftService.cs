using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISaleOrderDraftService : IBaseService<long, SaleOrderDraftEntity>
    {
    }
}

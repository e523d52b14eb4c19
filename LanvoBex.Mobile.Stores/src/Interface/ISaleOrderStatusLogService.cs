using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISaleOrderStatusLogService : IBaseService<long, SaleOrderStatusLogEntity>
    {
    }
}

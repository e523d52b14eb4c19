using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISedoOrderService : IBaseService<long, SedoOrderEntity>
    {
    }
}

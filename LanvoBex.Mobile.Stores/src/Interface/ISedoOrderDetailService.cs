using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISedoOrderDetailService : IBaseService<long, SedoOrderDetailEntity>
    {
    }
}

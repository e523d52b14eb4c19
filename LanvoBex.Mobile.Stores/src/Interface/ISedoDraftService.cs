using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISedoDraftService : IBaseService<long, SedoOrderDraftEntity>
    {
    }
}

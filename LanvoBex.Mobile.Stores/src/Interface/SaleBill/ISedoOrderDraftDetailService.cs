using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface.SaleBill
{
    public interface ISedoOrderDraftDetailService : IBaseService<long, SedoOrderDraftDetailEntity>
    {
    }
}

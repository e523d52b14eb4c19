using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IBusinessLineService : IBaseService<long, BusinessLineEntity>
    {
    }
}

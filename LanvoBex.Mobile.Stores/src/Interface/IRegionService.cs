using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IRegionService : IBaseService<long, RegionEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProductLineService : IBaseService<long, ProductLineEntity>
    {
    }
}

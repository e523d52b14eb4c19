using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IWarehouseService : IBaseService<long, WarehouseEntity>
    {
    }
}

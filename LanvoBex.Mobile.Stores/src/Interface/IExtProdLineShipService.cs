using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IExtProdLineShipService : IBaseService<long, ExtProdLineShipEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IDeliveryTypeService : IBaseService<long, DeliveryTypeEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerPhotoService : IBaseService<long, CustomerPhotoEntity>
    {
    }
}

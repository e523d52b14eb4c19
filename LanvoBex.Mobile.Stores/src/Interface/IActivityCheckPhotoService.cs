using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IActivityCheckPhotoService : IBaseService<long, ActivityCheckPhotoEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ISpecialChannelDistributorOrgRelService : IBaseService<long, SpecialChannelDistributorOrgRelEntity>
    {
    }
}

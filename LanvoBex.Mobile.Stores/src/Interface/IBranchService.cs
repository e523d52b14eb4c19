using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IBranchService : IBaseService<long, BranchEntity>
    {
    }
}

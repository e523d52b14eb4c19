using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICompanyRegionRelService : IBaseService<long, CompanyRegionRelEntity>
    {
    }
}

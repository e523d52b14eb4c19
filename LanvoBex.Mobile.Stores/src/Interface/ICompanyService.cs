using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICompanyService : IBaseService<long, CompanyEntity>
    {
    }
}

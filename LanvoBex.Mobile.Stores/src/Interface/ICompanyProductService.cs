using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICompanyProductService : IBaseService<long, CompanyProductEntity>
    {
    }
}

using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerIndustryService : IBaseService<long, CustomerIndustryEntity>
    {
    }
}

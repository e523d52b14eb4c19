using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface.SaleBill
{
    public interface IProductCompanyUseFrequencyService : IBaseService<long, ProductCompanyUseFrequencyEntity>
    {
    }
}

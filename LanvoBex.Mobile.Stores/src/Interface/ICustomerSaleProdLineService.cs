using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerSaleProdLineService : IBaseService<long, CustomerSaleProdLineEntity>
    {
    }
}

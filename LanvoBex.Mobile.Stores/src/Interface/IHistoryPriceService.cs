using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IHistoryPriceService : IBaseService<long, HistoryPriceEntity>
    {
    }
}

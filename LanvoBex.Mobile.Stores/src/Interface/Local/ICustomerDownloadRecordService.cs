using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface.Local
{
    public interface ICustomerDownloadRecordService : IBaseService<long, CustomerDownloadRecordEntity>
    {
    }
}

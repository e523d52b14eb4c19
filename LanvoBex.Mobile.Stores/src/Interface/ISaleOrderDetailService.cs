/*
 * Adds removal of sale-order detail rows by their bill id to the generic store.
 */
using LanvoBex.Mobile.Stores.Entity;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    public partial interface ISaleOrderDetailService : IBaseService<long, SaleOrderDetailEntity>
    {
        Task RemoveByBillIdAsync(long billId);
    }
}

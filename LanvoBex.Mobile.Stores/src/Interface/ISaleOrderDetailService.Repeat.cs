namespace LanvoBex.Mobile.Stores.Interface
{
    using Entity;
    using System.Threading.Tasks;

    public interface ISaleOrderDetailService : IBaseService<long, SaleOrderDetailEntity>
    {
        /// <summary>
        /// Removes the detail rows of one bill.
        /// </summary>
        Task RemoveByBillIdAsync(long billId);
    }
}

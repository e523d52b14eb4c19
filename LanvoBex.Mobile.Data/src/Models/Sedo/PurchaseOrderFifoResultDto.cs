/*
 * Carries two lock-price flags that are set independently; nothing here derives one from the
 * other.
 */
namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class PurchaseOrderFifoResultDto
    {
        /// <summary>
        /// 是否FIFO强制锁价品种
        /// </summary>
        public bool IsFifoLockPriceOrder { get; set; }

        /// <summary>
        /// 是否强制锁价商品
        /// </summary>
        public bool IsForceLockPriceOrder { get; set; }
    }
}

/*
 * Carries one consumer row for a customer: its own Id, the owning CustId, the Consumer value with
 * ConsumerName, a nullable spend amount and a validity flag.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class KaCustomerConsumerDto
    {
        public long Id { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }
        public string Consumer { get; set; }
        public string ConsumerName { get; set; }
        /// <summary>
        /// 客单价
        /// </summary>
        public decimal? ConsumerPerConsumption { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
    }
}

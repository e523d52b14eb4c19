using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Consumption details for a customer; CustId is nullable and only used on the device to link a
    /// row to its customer.
    /// </summary>
    [Table("customer_consumer")]
    public class CustomerConsumerEntity: BaseEntity<long>
    {
        /// <summary>
        /// 本地使用，客户Id
        /// </summary>
        public long? CustId { get; set; }
        /// <summary>
        /// 消费主体类型
        /// </summary>
        public string ConsumingSubject { get; set; }
        /// <summary>
        /// 消费主体类型名称
        /// </summary>
        public string ConsumingSubjectName { get; set; }
        /// <summary>
        /// 平均消费
        /// </summary>
        public decimal AverageExpense { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}

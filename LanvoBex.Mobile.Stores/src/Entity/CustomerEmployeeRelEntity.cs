using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户和销售人员关系
    /// 这个关系本地应该不需要保存
    /// </summary>
    [Table("customer_employee_rel")]
    public class CustomerEmployeeRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }
        /// <summary>
        /// 产线Id
        /// </summary>
        public long ProductLineId { get; set; }

        /// <summary>
        /// Free-text note on the customer and employee link.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 默认员工
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// 删除
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}

using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Employees and product lines attached to a standard customer. CustId is indexed because rows
    /// are looked up by customer.
    /// </summary>
    [Table("customer_std_ext_emp")]
    public class CustomerStdExtEmpEntity : BaseEntity<long>
    {
        /// <summary>
        /// 本地存储客户客户Id
        /// </summary>
        [Indexed]
        public long CustId { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }
        /// <summary>
        /// 产品线Id
        /// </summary>
        public long ProductLineId { get; set; }
        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProductLineName { get; set; }
        /// <summary>
        /// 员工名称
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// 员工编码
        /// </summary>
        public string EmpCode { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string EmpMobilePhone { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string EmpEmail { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 默认产品线
        /// </summary>
        public bool IsDefault { get; set; }
    }
}

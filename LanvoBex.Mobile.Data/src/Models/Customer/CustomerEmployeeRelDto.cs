namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户信息-产品线信息
    /// </summary>
    public class CustomerEmployeeRelDto
    {
        /// <summary>
        /// Each row ties one customer (CustId) to one employee (EmpId) for one ProductLineId. The
        /// same customer and employee may appear in several rows, one per product line.
        /// </summary>
        public long Id { get; set; }

        public long CustId { get; set; }

        public long EmpId { get; set; }
        /// <summary>
        /// 所属产品线Id(应向用户提供选择)
        /// </summary>
        public long ProductLineId { get; set; }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProductLineName { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 员工工号
        /// </summary>
        public string EmpCode { get; set; }

        /// <summary>
        ///员工移动电话
        /// </summary>
        public string EmpMobilePhone { get; set; }

        /// <summary>
        /// 员工邮箱
        /// </summary>
        public string EmpEmail { get; set; }


        public string Remark { get; set; }

        /// <summary>
        /// 是否是当前员工产品线的默认绑定客户(用于快捷获取当前登录员工产品线下的客户)
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Independent of IsDefault; this model does not tie one flag to the other.
        /// </summary>
        public bool IsValid { get; set; }
    }
}

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// One employee's assignment to a key-account customer; CustId and EmpId identify the pair,
    /// while Id is this record's own key. IsDefault marks the customer's default salesman, and
    /// IsValid whether the assignment is still in effect.
    /// </summary>
    public class KAEmployeeDto
    {
        /// <summary>
        /// 客户编号
        /// </summary>
        public long CustId { get; set; }
        
        /// <summary>
        /// 员工id
        /// </summary>
        public long EmpId { get; set; }
        
        /// <summary>
        /// 员工编码
        /// </summary>
        public string EmpCode { get; set; }
        
        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName { get; set; }
        
        /// <summary>
        /// 员工手机
        /// </summary>
        public string EmpMobile { get; set; }
        
        /// <summary>
        /// 默认业代
        /// </summary>
        public bool IsDefault { get; set; }
        
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        
        /// <summary>
        /// 负责的组织ID
        /// </summary>
        public long OrgId { get; set; }
        
        /// <summary>
        /// 负责的组织名称
        /// </summary>
        public string OrgName { get; set; }
        
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }
        
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
    }
    
}

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Request body for creating or updating a customer-salesperson link. Every field is nullable,
    /// so the receiver can tell an unsent value from an empty one.
    /// </summary>
    public class CustomerEmployeeRelCreateOrUpdateDto
    {
        public long? Id { get; set; }
        public long? CustId { get;set; }
        /// <summary>
        ///  客户拓跟人
        /// </summary>
        public long? EmpId { get; set; }
        /// <summary>
        /// 客户拓跟人Code
        /// </summary>
        public string? EmpCode { get; set; }

        /// <summary>
        /// 客户拓跟人
        /// </summary>
        public string? EmpName { get; set; }
        /// <summary>
        /// 客户拓跟人手机
        /// </summary>
        public string? EmpMobile { get; set; }
        /// <summary>
        /// 客户拓跟人电话
        /// </summary>
        public string? EmpTel { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string? Remark { get; set; }
    }
}

using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Account
{
    /// <summary>
    /// 当前用户资料
    /// </summary>
    public class ProfileDto
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsEnableDomainLogin { get; set; }
        public long EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeRemark { get; set; }
        public int EmployeeType { get; set; }
        public List<EmployeeDetailType> EmployeeTypeList { get; set; }
        public List<EmployeeCustomerType> AppCustTypeList { get; set; }
        public int BelongType { get; set; }
        public long CompanyId { get; set; }
        public string CompanyName { get; set; }
        public long OrgId { get; set; }
        public string OrgName { get; set; }
        public long OrgDistributorId { get; set; }
        public string OrgDistributorName { get; set; }
        public long DefaultBranchId { get; set; }
    }
}

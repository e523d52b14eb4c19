/*
 * Subsidiary customer-distributor record close to SubsidiaryCustomerDistributorResultDto. Unlike
 * that type, it has a non-nullable SubsidiaryCustId and EmpId and a nullable CompanyId, and it
 * adds a branch code and a business line name.
 */
using System;


namespace LanvoBex.Mobile.Data.Models.Customer.Subsidiary
{
    public class SubsidiayCustDistributorInfo
    {
        public long SubsidiaryCustId { get; set; }

        public long CustId { get; set; }

        public long EmpId { get; set; }

        public string Remark { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public long? CustTypeId { get; set; }

        public string CustTypeName { get; set; }

        public long? CompanyId { get; set; }

        public string CompanyName { get; set; }

        public long BranchId { get; set; }

        public string BranchName { get; set; }

        public string BranchCode { get; set; }

        public long? DistributorId { get; set; }

        public string DistributorName { get; set; }

        public string EmpName { get; set; }

        /// <summary>
        /// An array, unlike the list in SubsidiaryCustomerDistributorResultDto, so mapping between
        /// the two types needs a conversion.
        /// </summary>
        public long[] CustEmpIds { get; set; }

        public string CustEmpNames { get; set; }

        public bool IsSale { get; set; }

        public string IsSaleName { get; set; }

        public DateTime? FirstSaleDoBilllDate { get; set; }

        public bool IsValid { get; set; }

        public long? CreateUserId { get; set; }

        public DateTime? CreateTime { get; set; }

        public long? ModifyUserId { get; set; }

        public DateTime? ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        public long Id { get; set; }

        public string BussLineName { get; set; }
    }
}

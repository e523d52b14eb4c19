/*
 * Result row describing a customer's link to a subsidiary distributor: customer code, name and
 * type, company, branch and distributor, responsible employees, sale status and first-sale date.
 * It also holds audit fields for who created and modified it and when. CustEmpIds holds the
 * employee ids as a list, while CustEmpNames carries their names as one string.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer.Distributor
{
    public class SubsidiaryCustomerDistributorResultDto
    {
        public long? SubsidiaryCustId { get; set; }

        public long CustId { get; set; }

        public long? EmpId { get; set; }

        public string Remark { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public long? CustTypeId { get; set; }

        public string CustTypeName { get; set; }

        public long CompanyId { get; set; }

        public string CompanyName { get; set; }

        public long BranchId { get; set; }

        public string BranchName { get; set; }

        public long? DistributorId { get; set; }

        public string DistributorName { get; set; }

        public string EmpName { get; set; }

        public List<long> CustEmpIds { get; set; }

        public string CustEmpNames { get; set; }

        public bool IsSale { get; set; }

        public string IsSaleName { get; set; }

        /// <summary>
        /// Null when no first-sale date is recorded.
        /// </summary>
        public DateTime? FirstSaleDoBilllDate { get; set; }

        public bool IsValid { get; set; }

        public long? CreateUserId { get; set; }

        public DateTime? CreateTime { get; set; }

        public long? ModifyUserId { get; set; }

        public DateTime? ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }
}

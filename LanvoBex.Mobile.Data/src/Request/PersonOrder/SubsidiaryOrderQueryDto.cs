/*
 * Filters subsidiary orders by ids, bill number, status codes, allocation flag, a bill-date range,
 * bill types and subtypes, branch, company and distributor, contacts, employees, terminal and
 * subsidiary customers, warehouses, print state, sale types, departments, regions, group employees
 * and business lines.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    public class SubsidiaryOrderQueryDto
    {
        public List<long> Ids { get; set; }

        public string BillNo { get; set; }

        /// <summary>
        /// Status codes are ints here, while most other id lists are longs.
        /// </summary>
        public List<int> BillStatus { get; set; }

        /// <summary>
        /// 是否已分摊
        /// </summary>
        public bool? IsAllocated { get; set; }

        /// <summary>
        /// Either end of the bill-date range may be null.
        /// </summary>
        public DateTime? BeginBillDate { get; set; }

        public DateTime? EndBillDate { get; set; }

        public List<long> BillTypeIds { get; set; }

        public List<long> BillTypeSubIds { get; set; }

        public List<long> BranchIds { get; set; }

        public long? CompanyId { get; set; }

        public long? DistributorId { get; set; }

        public string CustomerContactor { get; set; }

        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 终端名称
        /// </summary>
        public string TerminalCust { get; set; }
        /// <summary>
        /// 附属公司
        /// </summary>
        public string SubsidiaryCust { get; set; }

        /// <summary>
        /// 关联单号
        /// </summary>
        public string RefBillNo { get; set; }

        public List<long> CreateUserIds { get; set; }

        /// <summary>
        /// 客户类型id集合
        /// </summary>
        public List<long> CustTypeIds { get; set; }
        /// <summary>
        /// 客户是否为外资
        /// </summary>
        public bool? CustIsWelnoto { get; set; }
        
        public List<long> WarehousesIds { get; set; }

        /// <summary>
        /// 终端客户Id
        /// </summary>
        public long? TerminalCustId { get; set; }
        
        /// <summary>
        /// 附属公司Id
        /// </summary>
        public long? SubsidiaryCustId { get; set; }

        public bool? IsPrint { get; set; }

        public List<string> SaleTypes { get; set; }

        public List<long> EmployeeDeptIds { get; set; }

        public List<long> RegionIds { get; set; }
        /// <summary>
        /// The element type is long?, so the list itself may hold null entries.
        /// </summary>
        public List<long?> GroupEmpIds { get; set; }

        /// <summary>
        /// Nullable flags such as this one, IsPrint, IsAllocated and CustIsWelnoto keep null as a
        /// third, unset state.
        /// </summary>
        public bool? IsCondimentsKeyCustomer { get; set; }
        public List<long> BusinessLineIds { get; set; }
    }
}

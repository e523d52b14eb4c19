/*
 * Describes one planned customer visit as downloaded to the device, tying the plan, employee,
 * customer and organisation ids to a visit day and sort position.
 */
using LanvoBex.Mobile.Data.Shared.Customer;
using System;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class DownloadVisitPlanDto 
    {
        public virtual long Id { get; set; }

        public long VisitCustPlanId { get; set; }

        public long CompanyId { get; set; }

        public long DistributorContractId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        public long EmpId { get; set; }

        public long CustId { get; set; }

        public bool IsDownLoad { get; set; }

        public DateTime DownTime { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// Starts as true, so a new instance counts as valid unless the sender sets it otherwise,
        /// and JSON input that omits the field keeps true.
        /// </summary>
        public bool IsValid { get; set; } = true;

        public DateTime VisitDay { get; set; }

        public int OrderbyNo { get; set; }

        public string Remark { get; set; }
        public bool IsDeleted { get; set; }
        public long ShopId { get; set; }
    }
}

using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// One customer visit in a visit plan for a given day. OrderbyNo sets the order within the day,
    /// and IsDeleted marks removed rows without deleting them.
    /// </summary>
    [Table("visitplan_schedule")]
    public class VisitPlanScheduleEntity : BaseEntity<long>
    {
        /// <summary>
        /// 拜访计划Id
        /// </summary>
        public long VisitCustPlanId { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 员工
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 拜访客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        public bool IsDownLoad { get; set; }

        /// <summary>
        /// 下载时间
        /// </summary>
        public DateTime DownTime { get; set; }

        /// <summary>
        /// 当前排程状态
        /// </summary>
        public EVisitPlanScheduleStatus Status { get; set; }

        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime VisitDay { get; set; }

        /// <summary>
        /// 排程顺序
        /// </summary>
        public int OrderbyNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否被删除 0  正常 1  删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public long ShopId { get; set; }

    }
}

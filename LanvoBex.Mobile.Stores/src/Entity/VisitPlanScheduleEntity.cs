using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 拜访计划实体
    /// </summary>
    [Table("visitplan_schedule")]
    public partial class VisitPlanScheduleEntity : BaseEntity<long>
    {
        /// <summary>
        /// 拜访客户计划Id
        /// </summary>
        public long VisitCustPlanId { get; set; }

        /// <summary>企业Id
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商机构Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        
        /// <summary>
        /// 是否下载过
        /// </summary>
        public bool IsDownLoad { get; set; }
        
        /// <summary>
        /// 下载时间
        /// </summary>
        public DateTime DownTime { get; set; }

        /// <summary>
        /// 计划单状态（0：初始化 1：计划完成 2：完成）
        /// </summary>
        public EVisitPlanScheduleStatus Status { get; set; }

        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime VisitDay { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int OrderbyNo { get; set; }

        /// <summary>备注
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 商店ID
        /// </summary>
        public long ShopId { get; set; }
    }
}

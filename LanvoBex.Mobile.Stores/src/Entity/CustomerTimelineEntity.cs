using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户时间轴实体
    /// </summary>
    [Table("customer_timeline")]
    public partial class CustomerTimelineEntity : BaseEntity<long>
    {
        /// <summary>
        /// With AutoIncrement on the key, SQLite-net lets the database choose the Id on insert and
        /// writes it back to the object. Timeline rows created on the device therefore need no Id
        /// beforehand, and an Id set before insert is not used as the key.
        /// </summary>
        [NotNull, AutoIncrement, PrimaryKey]
        public override long Id { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 事件发生时间
        /// </summary>
        public DateTime ActionTime { get; set; }

        /// <summary>
        /// 事件标题，例如：签到签退，定制计划单开单，客户数据更新，状态变更等
        /// </summary>
        public string ActionTitle { get; set; }

        /// <summary>
        /// 事件名称，例如：签到，签退，客户状态填报，需求填报，计划单开单，订单创建，客户数据更新
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// 事件员工
        /// </summary>
        public long EmployeeId { get; set; }

        /// <summary>
        /// 事件员工姓名
        /// </summary>
        public string EmployeeName { get; set; }

        /// <summary>
        /// 事件用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 归属类型：客户直接加载的，自提客户
        /// </summary>
        public int BelongType { get; set; }
    }
}

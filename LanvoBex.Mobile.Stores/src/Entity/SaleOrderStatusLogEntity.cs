using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单单据状态记录
    /// </summary>
    [Table("sale_order_status_log")]
    public partial class SaleOrderStatusLogEntity : BaseEntity<long>
    {
        /// <summary>
        /// KId字段
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 机构ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 操作记录
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 订单名称
        /// </summary>
        public string StatusIdName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 开单人ID
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 开单人
        /// </summary>
        public string CreateUserName { get; set; }
    }
}

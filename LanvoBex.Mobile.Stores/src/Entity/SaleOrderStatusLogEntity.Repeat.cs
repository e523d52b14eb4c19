using System;
using SQLite;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准版订单单据状态日志
    /// </summary>
    [Table("sale_order_status_log")]
    public class SaleOrderStatusLogEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 操作名称
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 操作状态/转单结果
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 操作状态/转单结果
        /// </summary>
        public string StatusIdName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
    }
}

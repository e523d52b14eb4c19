/*
 * Records one status change on a sales bill: the action taken, the resulting status id and its
 * name, a remark, and who created the entry and when.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 销售单状态日志DTO（用于本地数据库存储）
    /// </summary>
    public class SaleOrderStatusLogDto
    {
        public long CompanyId { get; set; }
        public long BillId { get; set; }
        public string BillNo { get; set; }
        public string Action { get; set; }
        public long StatusId { get; set; }
        public string StatusIdName { get; set; }
        public string Remark { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }
}

/*
 * Records one print of a sales bill: which template was used, when it printed, and who created the
 * entry, keyed by company and bill id along with the bill number.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 销售单打印日志DTO（用于本地数据库存储）
    /// </summary>
    public class SaleOrderPrintLogDto
    {
        public long CompanyId { get; set; }
        public long BillId { get; set; }
        public string BillNo { get; set; }
        public string PrintTemplate { get; set; }
        public DateTime PrintTime { get; set; }
        public string Remark { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }
}

using System;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 移动端日志查询显示
    /// </summary>
    public class SaleOrderMobileLogRetDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改后状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 操作
        /// </summary>
        public string Action { get; set; }
    }
}

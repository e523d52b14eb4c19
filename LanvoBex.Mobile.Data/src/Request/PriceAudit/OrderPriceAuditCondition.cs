/*
 * Filter for the order price audit list. It combines a customer code-or-name search with lists of
 * bill status ids and price approval status ids.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.PriceAudit
{
    public class OrderPriceAuditCondition
    {
        /// <summary>
        /// 客户编码或客户名称
        /// </summary>
        public string CustCodeOrName { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public List<long> StatusIds { get; set; }
         

        /// <summary>
        /// 授权状态
        /// </summary>
        public List<long> PriceApprovalStatusIds { get; set; }
         
    }
}

/*
 * Holds one customer's bill summary: bill date, bill number, total amount and employee.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// 打印订单上附带的配送单数据
    /// 与 WebAPI 的 Report/SalesInfo 数据结构相同
    /// </summary>
    public class SalesInfoDto
    {
        public long CustId { get; set; }

        public DateTime? DoBillDate { get; set; }

        public string BillNo { get; set; }

        /// <summary>
        /// A double, unlike the decimal amounts in the other models, so values can carry binary
        /// rounding.
        /// </summary>
        public double TotalAmount { get; set; }

        public long EmpId { get; set; }

        public string EmpName { get; set; }
    }
}

using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Receivable summary for one customer. Units differ between fields: CreditLimit is in yuan,
    /// while Sum, ReceivablesSum, UnReceivablesSum and ReceivablesAmount are in ten-thousand yuan.
    /// A Sum of "12.5" therefore means 125,000 yuan and must be scaled by 10,000 before it is
    /// compared with the limit. Several amounts are strings and need parsing before arithmetic.
    /// </summary>
    public class QueryReceivableDto
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分公司ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 分公司名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string ContactorName { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactTel { get; set; }

        /// <summary>
        /// 客户信用额度 (单位：元)
        /// </summary>
        public string CreditLimit { get; set; }

        /// <summary>
        /// 信用期限 (单位：天)
        /// </summary>
        public double CreditPeriod { get; set; }

        /// <summary>
        /// 应收合计 (单位：万元)
        /// </summary>
        public string Sum { get; set; }

        /// <summary>
        /// 收款合计 (单位：万元)
        /// </summary>
        public string ReceivablesSum { get; set; }

        /// <summary>
        /// 未收款合计 (单位：万元)
        /// </summary>
        public string UnReceivablesSum { get; set; }

        /// <summary>
        /// 账期开始日
        /// </summary>
        public DateTime? BillStart { get; set; }

        /// <summary>
        /// 账期结束日
        /// </summary>
        public DateTime? BillEnd { get; set; }

        /// <summary>
        /// 销售姓名
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 销售手机
        /// </summary>
        public string EmpMobile { get; set; }

        /// <summary>
        /// 销售员号
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 金额 (单位：万元)
        /// </summary>
        public double ReceivablesAmount { get; set; }
    }
}

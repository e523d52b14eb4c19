namespace LanvoBex.Mobile.Data.Models.Customer.Subsidiary
{
    /// <summary>
    /// Fields are non-nullable, so absent values read as 0 rather than null.
    /// </summary>
    public class SubsidiaryCustomerStatisticsDto
    {
        /// <summary>
        /// 拜访次数
        /// </summary>
        public int VisitTimes { get; set; }
        /// <summary>
        /// 上次订单金额
        /// </summary>
        public double LastOrderAmount { get; set; }
        /// <summary>
        /// 本月出货量/本月成交金额
        /// </summary>
        public double CurrentMonthAmount { get; set; }
        /// <summary>
        /// 未收款金额/有欠款
        /// </summary>
        public double ReceivableAmount { get; set; }
    }
}

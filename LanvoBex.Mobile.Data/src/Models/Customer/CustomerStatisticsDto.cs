namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 商户统计相关
    /// </summary>
    public class CustomerStatisticsDto
    {
        /// <summary>
        /// 近30天来访次数
        /// </summary>
        public int VisitTimes { get; set; }

        /// <summary>
        /// 上次下单量
        /// </summary>
        public double LastOrderAmount { get; set; }

        /// <summary>
        /// 本月累计下单量
        /// </summary>
        public double CurrentMonthAmount { get; set; }

        /// <summary>
        /// 往月累计下单量
        /// </summary>
        public double ReceivableAmount { get; set; }
    }
}

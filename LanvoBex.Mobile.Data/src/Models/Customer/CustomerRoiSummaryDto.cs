namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerRoiSummaryDto
    {
        /// <summary>
        /// Roi and RoiAvg are taken as sent. They are not recomputed from InvestmentFee and
        /// SaleAmount, as CustomerRoiDetailDto does.
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 投资合计
        /// </summary>
        public decimal InvestmentFee { get; set; }

        /// <summary>
        /// 销售合计
        /// </summary>
        public decimal SaleAmount { get; set; }

        /// <summary>
        /// ROI汇总
        /// </summary>
        public decimal Roi { get; set; }

        /// <summary>
        /// 平均ROI
        /// </summary>
        public decimal RoiAvg { get; set; }
    }
}

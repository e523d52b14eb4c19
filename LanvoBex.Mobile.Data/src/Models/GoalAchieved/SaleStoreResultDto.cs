/*
 * Holds monthly and yearly sales targets and actuals for one customer and product line. Setting
 * MonthSalePercentage also splits the rate into a capped normal part and an overflow part for
 * display, while YearSalePercentage is stored with no such split.
 */
namespace LanvoBex.Mobile.Data.Models.GoalAchieved
{
    public class SaleStoreResultDto
    {
        private double _monthSalePercentage;

        /// <summary>
        /// 事业部名称
        /// </summary>
        public string SubsidiaryName { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string MCustName { get; set; }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProdlineName { get; set; }

        /// <summary>
        /// 月目标
        /// </summary>
        public double MonthTarget { get; set; }

        /// <summary>
        /// 月销售额
        /// </summary>
        public double MonthSale { get; set; }

        /// <summary>
        /// 月销售达成率
        /// </summary>
        public double MonthSalePercentage
        {
            get => _monthSalePercentage;
            set
            {
                _monthSalePercentage = value;
                // The normal part caps at 1, and the overflow is the excess above 1, also capped
                // at 1. For example, 1.35 gives 1 and 0.35, 2.5 gives 1 and 1, and 0.8 gives 0.8
                // and 0.
                NormalPercentage = value > 1 ? 1d : value;
                var overflow = value > 1 ? value - 1d : 0d;
                OverflowPercentage = overflow > 1d ? 1 : overflow;
            }
        }

        /// <summary>
        /// 年目标
        /// </summary>
        public double YearTarget { get; set; }

        /// <summary>
        /// 年销售额
        /// </summary>
        public double YearSale { get; set; }

        /// <summary>
        /// 年销售达成率
        /// </summary>

        public double YearSalePercentage { get; set; }

        /// <summary>
        /// Formats the month rate as a percent with one or two decimals, so 0.8567 gives "85.67%".
        /// </summary>
        public string ReachPercentStr => (MonthSalePercentage * 100).ToString("#0.0#") + "%";

        public double NormalPercentage { get; set; }

        public double OverflowPercentage { get; set; }
        
    }
}

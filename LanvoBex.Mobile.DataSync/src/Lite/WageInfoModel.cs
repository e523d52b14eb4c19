/*
 * Plain data holder with two nullable properties, a count and an amount.
 */
namespace LanvoBex.Mobile.DataSync.Lite
{
    public class WageInfoModel
    {
        /// <summary> 计算公式数量 </summary>
        public int? WageRuleCount { get; set; }
        public decimal? WageAmount { get; set; }
    }
}

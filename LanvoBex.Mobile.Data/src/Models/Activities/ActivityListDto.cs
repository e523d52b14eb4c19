/*
 * Row of an activity list: product line, branch and breed names, the publishing customer, the
 * activity window from StartTime to FinishTime, and three separate counters.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Activities
{
    public class ActivityListDto
    {
        public string ProductLineName { get; set; }
        public string ProductBranchName { get; set; }
        public int CheckTimes { get; set; }
        public string ProductBreedName { get; set; }

        /// <summary>
        /// 发布客户
        /// </summary>
        public string CustomerName { get; set; }
        public bool NotGotoShop { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivityName { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime FinishTime { get; set; }

        /// <summary>
        /// CheckCount and ApplyCount are separate from CheckTimes; nothing in this class relates
        /// them.
        /// </summary>
        public int CheckCount { get; set; }
        public int ApplyCount { get; set; }
    }
}

using System;

namespace LanvoBex.Mobile.Data.Models.GoalAchieved
{
    /// <summary>
    /// 生意增长达成- 客户达成 Dto
    /// </summary>
    public class CustomerAchievedItemDto
    {
        /// <summary>
        /// Only written through ReachPercentage, which also recomputes the two bar values below.
        /// </summary>
        private double _reachPercentage;

        /// <summary>
        /// 员工Id
        /// </summary>
        public long? EmployeeId { get; set; }

        /// <summary>
        /// 年月 yyyyMM
        /// </summary>
        public int? YearMonth { get; set; }

        /// <summary>
        /// 事业部Id
        /// </summary>
        public long? BussLineId { get; set; }

        /// <summary>
        /// 事业部名称
        /// </summary>
        public string BussLineName { get; set; }

        /// <summary>
        /// 渠道Id
        /// </summary>
        public long? CustChannelTypeId { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public string CustChannelTypeName { get; set; }

        /// <summary>
        /// 客户小类Id
        /// </summary>
        public long? CustTypeId { get; set; }

        /// <summary>
        /// 客户小类名称
        /// </summary>
        public string CustTypeName { get; set; }

        /// <summary>
        /// 目标数量
        /// </summary>
        public int TargetCount { get; set; }

        /// <summary>
        /// 达成数量
        /// </summary>
        public int ReachCount { get; set; }

        /// <summary>
        /// 达成率
        /// </summary>
        public double ReachPercentage
        {
            get => _reachPercentage;
            // Splits the rate into a capped part and an overflow part. For 0.8 the split is Normal
            // 0.8 and Overflow 0. For 1.35 it is Normal 1 and Overflow 0.35. For 2.4 it is Normal
            // 1 and Overflow 1, because the overflow is capped. Values below zero pass into
            // NormalPercentage unchanged.
            set
            {
                _reachPercentage = value;
                NormalPercentage = value > 1 ? 1d : value;
                var overflow = value > 1 ? value - 1d : 0d;
                OverflowPercentage = overflow > 1d ? 1 : overflow;
            }
        }

        /// <summary>
        /// Public setters let these two values drift from ReachPercentage. Any later write to
        /// ReachPercentage overwrites them.
        /// </summary>
        public double NormalPercentage { get; set; }

        public double OverflowPercentage { get; set; }


        /// <summary>
        /// Fraction shown as a percent with one or two decimals. 0.5 gives "50.0%" and 1.2345 gives
        /// "123.45%".
        /// </summary>
        public string ReachPercentStr => (ReachPercentage * 100).ToString("#0.0#") + "%";

        /// <summary>
        /// 是否有效 名称
        /// </summary>
        public string IsValidName { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }

        public long? CreateUserId { get; set; }

        public DateTime CreateTime { get; set; }

        public long? ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }
    }
}

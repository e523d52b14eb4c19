/*
 * Describes promotion time windows and what applies within them. TimesAndRulesItemDto holds a
 * start and end time, a name, a rule type from PromotionRuleTypeEnum, a list of Rule entries and a
 * list of PriceSet entries. Each Rule carries a threshold, the counts that govern how often it can
 * apply, a MaxLoopCount cap and its GiftDto array. Each PriceSet ties a price set id and name to a
 * promotion. None of the threshold or count evaluation happens in these classes.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    /// <summary>
    /// 时间段的符合活动的规则项
    /// </summary>
    public class TimesAndRulesItemDto
    {
        public long Id { get; set; }

        /* 时间段的开始时间和结束时间：
         * 一是用于验证客户购物车中的日期是否符合规则
         * 二是用于客户购物车中生成促销活动赠品时使用，即这些赠品的有效期是整个时间段的范围。 */
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        /* Name: 规则名称，目前的规则是系统生成的固定字符串，应该显示在商品促销信息处。 */
        public string Name { get; set; }
        public List<Rule> Rules { get; set; }

        /// <summary>
        /// 促销策略通用规则类型
        /// </summary>
        public PromotionRuleTypeEnum RuleType { get; set; }

        /// <summary>
        /// 促销策略价格体系集合
        /// </summary>
        public List<PriceSet> PriceSets { get; set; }
    }

    /// 每个时间段的活动规则对象
    public class Rule
    {
        public long Id { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public string IsValidDesc { get; set; }
        public long PromotionId { get; set; }

        /// <summary>
        /// 购物车的金额或商品数量的下限，即购物车必须大于此值才可以享受此规则优惠
        /// </summary>
        public long Threshold { get; set; }

        /* for example Threshold = 300, TotalCount = 300 + 50 = 350, HitCount = 50;
         *     第一种算法，assert购物车金额是100，那么此规则不可用，因为购物车金额小于了Threshold 的值；
         *     购物车金额是399， 那么此金额可用，且只能享受一次规则，气体金额无论多大都无法再享受此规则；（目前使用方式）
         *     购物车的金额是499，那么此规则是可用的，并且可以享受2次规则；也就是说，满足其中之一后，客户再在购物车中添加商品用于达到金额的倍数后（500、800、...、1000、1700）就可以增加享受规则的次数。
         *     
         * */
        public long TotalCount { get; set; }

        /// <summary>
        /// In the Threshold example above, HitCount is the 50 that TotalCount (350) adds on top of
        /// Threshold (300).
        /// </summary>
        public long HitCount { get; set; }

        /// <summary>
        /// 购物车中的某一商品数量，可以享受赠品的最大次数，即使超过此值，也只能享受最多这么多次数的赠送
        /// </summary>
        public long MaxLoopCount { get; set; }
        /// <summary>
        /// Gifts granted when this rule applies, each with its own quantity and units.
        /// </summary>
        public GiftDto[] Gifts { get; set; }
    }


    /// <summary>
    /// 多条规则可并存的促销策略价格体系
    /// </summary>
    public class PriceSet
    {
        public long Id { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public string IsValidDesc { get; set; }
        public long PromotionId { get; set; }
        /// <summary>
        /// PriceSetId is kept separate from the row's own Id.
        /// </summary>
        public long PriceSetId { get; set; }
        public string PriceSetName { get; set; }
    }
}

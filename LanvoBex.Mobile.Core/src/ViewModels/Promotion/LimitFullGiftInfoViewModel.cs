/*
 * Builds the rows of the full-gift details popup from one TimesAndRulesItemDto, all in the
 * constructor. Each rule becomes one GiftInfoItemViewModel, which holds one ActivetyItemProduct
 * with the threshold text and that rule's gifts. Nothing reloads the rows after construction.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    /// <summary>
    /// 促销满赠详情弹框
    /// </summary>
    public class LimitFullGiftInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// The DTO passed to the constructor. IsShowLoopCount reads its RuleType.
        /// </summary>
        private TimesAndRulesItemDto _fullGiftRuleDto { get; set; }

        //是否显示循环次数。只有满赠（rule_type == 2）中的循环才显示，满减没有该值展示
        public bool IsShowLoopCount => _fullGiftRuleDto.RuleType == PromotionRuleTypeEnum.Multiple;


        public ObservableRangeCollection<GiftInfoItemViewModel> ActivetysCollection { get; set; } = new ObservableRangeCollection<GiftInfoItemViewModel>();


        /// <summary>
        /// One row per rule. Name, dates and RuleDesc come from the parent DTO, and the limits come
        /// from the rule.
        /// </summary>
        public class GiftInfoItemViewModel : NotificationObject
        {

            public string ActivetyName { get; set; }

            private string _ruleDesc;
            public string RuleDesc
            {
                get => _ruleDesc;
                set => SetProperty(ref _ruleDesc, value);
            }

            public DateTime StartTime { get; set; }

            public DateTime EndTime { get; set; }

            /// <summary>
            /// 总限购数量
            /// </summary>
            public double TotalLimit { get; set; }

            /// <summary>
            /// 最大循环次数
            /// </summary>
            public long MaxLoopCount { get; set; }

            public ObservableRangeCollection<ActivetyItemProduct> Detail { get; set; }

        }

        /// <summary>
        /// The threshold sentence for a rule and the gifts it grants.
        /// </summary>
        public class ActivetyItemProduct : NotificationObject
        {
            public string  FullDesc { get; set; }   

            /// <summary>
            /// 只有满赠有赠品
            /// </summary>
            public ObservableRangeCollection<GiftDto> Products { get; set; }
        }

        public LimitFullGiftInfoViewModel(TimesAndRulesItemDto fullGiftRuleDto)
        {
            _fullGiftRuleDto = fullGiftRuleDto;

            // A 1-based counter for numbering rows: a DTO named "A" with two rules gives "A-1" and
            // "A-2".
            var count = 1;
            _fullGiftRuleDto.Rules.ForEach(t =>
            {
                var giftInfoItemViewModel = new GiftInfoItemViewModel
                {
                    ActivetyName = _fullGiftRuleDto.Name + String.Format("-{0}", count),
                    StartTime = _fullGiftRuleDto.StartTime,
                    EndTime = _fullGiftRuleDto.EndTime,
                    MaxLoopCount = t.MaxLoopCount,
                    TotalLimit = t.TotalCount,
                    RuleDesc = _fullGiftRuleDto.PriceSets.Select(e => e.PriceSetName ?? "").Splice(", ")
                };
                count++;

                giftInfoItemViewModel.Detail = new ObservableRangeCollection<ActivetyItemProduct>();
                var Products = new ActivetyItemProduct
                {
                    FullDesc = (_fullGiftRuleDto.RuleType == PromotionRuleTypeEnum.Multiple ? "数量每满" : "数量满") + t.Threshold.ToString() + "件即"
                };

                Products.Products = new ObservableRangeCollection<GiftDto>();
                // The rule's gifts are copied into a fresh collection for binding.
                Products.Products.AddRange(t.Gifts);
                giftInfoItemViewModel.Detail.Add(Products);
                this.ActivetysCollection.Add(giftInfoItemViewModel);
            });
        }
    }
}

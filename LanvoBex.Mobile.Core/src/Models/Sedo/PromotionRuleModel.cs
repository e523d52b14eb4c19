/*
 * Turns full-gift activity DTOs into display rows: Apply clears and refills Activities and marks
 * the final row with IsLast. Each row builds its Text on read through the extension methods below,
 * which nest activity, rule and gift text.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.Models.Sedo
{
    public class PromotionRuleModel
    {
        public ObservableRangeCollection<ActivityModel> Activities { get; } = new ObservableRangeCollection<ActivityModel>();

        /// <summary>
        /// Returns this so calls can be chained; null input leaves Activities empty rather than
        /// throwing.
        /// </summary>
        public PromotionRuleModel Apply(List<FullGiftActivityDto> activityDtos)
        {
            Activities.Clear();
            if (activityDtos is null)
                return this;

            // IsLast compares the Select index with the source count, so with three activities
            // only the one at index 2 is marked.
            Activities.AddRange(
                activityDtos.Select((activity, index) =>
                    new ActivityModel(activity) { IsLast = index == activityDtos.Count - 1 }
                ), notificationMode: System.Collections.Specialized.NotifyCollectionChangedAction.Add
            );

            return this;
        }
    }

    public class ActivityModel
    {
        public ActivityModel(FullGiftActivityDto activityDto)
        {
            Activity = activityDto;
        }

        private FullGiftActivityDto Activity { get; }

        public bool IsLast { get; set; }

        public string Text => Activity.Text();
    }

    static class PromotionExtension
    {
        /// <summary>
        /// Output is the start~end line followed by one block per rule; a null Rules list gives an
        /// empty middle section instead of throwing.
        /// </summary>
        public static string Text(this FullGiftActivityDto activity) => $"{activity.StartTime:yyyy/MM/dd HH:mm:ss}~{activity.EndTime:yyyy/MM/dd HH:mm:ss}\n" +
                    $"{string.Join("\n", activity.Rules?.Select(r => r.Text()) ?? new List<string>())}" + 
                    $"\n";

        /// <summary>
        /// The loop-limit clause is added only when MaxLoopCount is above zero; a null count is
        /// treated as 0, so the clause is left out.
        /// </summary>
        public static string Text(this PromotionRuleDto rule) =>
            $"数量满{rule.Threshold.Trim()}件即\n" + 
            $"{string.Join("\n", rule.Gifts?.Select(r => r.Text()) ?? new List<string>())}" +
            $"\n" +
            $"总限量：{rule.TotalCount.Trim()}{((rule.MaxLoopCount ?? 0) > 0 ? $"，循环上限{rule.MaxLoopCount?.Trim()}次" : "")}\n";

        public static string Text(this PromotionGiftDto gift) =>
            $"赠：{gift.ProductName} &{gift.UnitName} * {gift.GiftQty.Trim()}";

    }
}

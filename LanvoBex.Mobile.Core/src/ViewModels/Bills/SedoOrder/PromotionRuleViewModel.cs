/*
 * Loads the full-gift promotion activities available to a company, distributor and customer, trims
 * each activity's rules to the promotions that apply to one product, and applies the result to
 * Model.
 */
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Sedo;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class PromotionRuleViewModel
    {

        public class Arg
        {
            public long CompanyId { get; set; }
            public long DistributorId { get; set; }
            public long CustomerId { get; set; }
            public long ProductId { get; set; }
        }

        public PromotionRuleModel Model { get; } = new();

        public PromotionRuleViewModel()
        {

        }

        /// <summary>
        /// Starts the request without awaiting it, so Model is filled some time after Init returns.
        /// A null argument leaves Model untouched.
        /// </summary>
        public void Init(Arg arg)
        {
            if (arg == null)
            {
                return;
            }
            RequestActivitiesAsync(arg);
        }

        private async Task RequestActivitiesAsync(Arg arg)
        {
            var activities = await ProductFullGiftHelper.Instance.RequestActivitiesAsync(arg.CompanyId, arg.DistributorId, arg.CustomerId).IgnoreExceptionAsync();
            var promotionIds = ProductFullGiftHelper.Instance.PromotionIds(arg.CompanyId, arg.DistributorId, arg.CustomerId, arg.ProductId);
            activities = activities.Where(activity =>
            {
                // Replaces each activity's Rules with the filtered list, which changes the
                // activity objects themselves. Activities left with null or no rules are dropped.
                activity.Rules = activity.Rules?.Where(rule => promotionIds.Contains(rule.PromotionId)).ToList();
                return activity.Rules?.Any() == true;
            }).ToList();

            Model.Apply(activities);
        }
    }
}

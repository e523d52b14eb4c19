/*
 * Holds the callbacks for the subsidiary customer edit screen, which the code that creates the
 * view model assigns. OnSubmitted awaits CommitSucceedAction when it is set and does nothing when
 * it is null. CheckNotAdmin applies the same role rules as the detail view model: admins are
 * rejected first, then only the four listed employee types pass, and each failure shows a toast
 * and returns false.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class EditViewModel : WebContentViewModel
    {
        internal Func<Task> CommitSucceedAction { get; set; }
        /// <summary>
        /// 签到成功回调
        /// </summary>
        internal Func<Task> OnSignedIn { get; set; }
        /// <summary>
        /// 签退成功回调
        /// </summary>
        internal Func<Task> OnSignedOut { get; set; }

        public async Task OnSubmitted()
        {
            if (CommitSucceedAction != null)
            {
                // Awaiting here means the returned task finishes only after the callback's own
                // work has completed.
                await CommitSucceedAction();
            }
        }

        /// <summary>
        /// 检查是否可以操作
        /// </summary>
        /// <returns></returns>
        private bool CheckNotAdmin()
        {
            if (PreferenceService.IsAdmin)
            {
                DialogService.Toast($"您是管理员，不能进行此操作");
                return false;
            }

            if (!(PreferenceService.IsSubsidiaryEmployeeType || PreferenceService.IsWholesaleMarketEmployeeType ||
                PreferenceService.IsOtherEmployeeType || PreferenceService.IsProductSalesStaff))
            {
                DialogService.Toast($"您没有操作权限");
                return false;
            }

            return true;
        }
    }
}

using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Views.RedPack
{
    /// <summary>
    /// The cash-reward popup (红包) under the name the reward hooks open it by: the reward picture
    /// for an amount and its text.
    /// </summary>
    public class RedPackPage : ReceiveCashRewardPage
    {
        public RedPackPage(decimal cashReward, string info) : base(cashReward, info)
        {
        }

        public static Task OpenAsync(decimal cashReward, string info)
        {
            return NavigationHelper.PushPopupAsync(new RedPackPage(cashReward, info));
        }
    }
}

/*
 * Starts code scanning by pushing a ScanPage and forwarding its result to the caller's handler; a
 * null handler simply drops the result. The push is not awaited, so the method returns before
 * navigation finishes.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ScanCodeService : IScanCodeService
    {
        public void startScaning(ScanCodeRespHandler resultHandler)
        {
            NavigationHelper.PushPageAsync(new ScanPage {
                OnResult = result => {
                    resultHandler?.Invoke(result);
                }
            });
        }
    }
}

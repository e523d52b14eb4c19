/*
 * Pushes a web page for the URL from ApiConstants.GenerateVelmevioCustServiceUrl with toolbar,
 * status bar and progress shown and keyboard resizing on. It then hides the floating service
 * button if a DependencyService implementation is registered.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Widget
{
    public class CustServiceHelper
    {
        public const int PaddingRight = 20;
        public const int PaddingBottom = 220;
        public const int ButtonSize = 60;
        public static async Task OpenCustService()
        {
            await NavigationHelper.PushPageAsync<WebContentPage>(
                new WebContentPage(ApiConstants.GenerateVelmevioCustServiceUrl(),"在线客服",config:new Views.Config{ShowToolbar=true,ShowStatusBar=true,IsHideProgress=false,ResizeOnKeyboard=true}));
            DependencyService.Get<ICustServiceFloatingButton>()?.Hide();
        }
    }
}

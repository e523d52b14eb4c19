/*
 * Receives the launching Intent, passes it to the WechatService when that is the registered
 * IWechatService implementation, and finishes at once, so the activity never stays on screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Droid.Services;
using Xamarin.Forms;
using Activity = Android.App.Activity;

namespace LanvoBex.Mobile.Droid.wxapi
{
    [Activity(Label = "WXEntryActivity", LaunchMode = LaunchMode.SingleTask, TaskAffinity = "com.welnoto.lanvobex", Exported = true, Name = "com.welnoto.lanvobex.wxapi.WXEntryActivity")]
    public class WXEntryActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (DependencyService.Get<IWechatService>() is WechatService service)
            {
                service.HandleIntent(Intent);
            }
            // Finish runs even when no matching service is found.
            Finish();
        }
    }
}

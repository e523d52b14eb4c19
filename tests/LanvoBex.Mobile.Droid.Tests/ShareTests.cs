using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Wechat;
using LanvoBex.Mobile.Droid.Services;
using Xamarin.Forms;
using Xunit;
using Application = Android.App.Application;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 19, sharing to WeChat: a shared link reaches the WeChat app in the scene the share
    /// button chose (chat or moments), with its title and link; WeChat's answer comes back
    /// through the app's wxapi.WXEntryActivity to the share's handler (sent, or cancelled).
    /// </summary>
    [Collection("Device")]
    public sealed class ShareTests
    {
        [Theory]
        [InlineData(ShareType.Session, "chat", true, WechatErrorCode.Success)]
        [InlineData(ShareType.Blog, "moments", false, WechatErrorCode.UserCancel)]
        public void SharedLinkReachesWeChatAndItsAnswerComesBack(ShareType shareType, string scene, bool send, WechatErrorCode expected)
        {
            // The app's process, as the device starts it, with the service the share buttons resolve.
            MainLooper.Ensure();
            if (!(Application.Context is MainApplication)) Application.Create(typeof(MainApplication));
            Xamarin.Forms.Forms.Init(Application.Context, null);
            DependencyService.Register<IWechatService, WechatService>();

            WechatApiResp answer = null;
            using var answered = new ManualResetEventSlim(false);
            DependencyService.Get<IWechatService>().ShareHtmlPage("https://h5.example.com/#/product/detail?id=7", "新品推荐", "本周新品",
                null, shareType, resp =>
                {
                    answer = resp;
                    answered.Set();
                });

            var wechat = AlertDialog.Showing.Last(d => d.Title.StartsWith("WeChat"));
            Assert.Equal("WeChat: share to " + scene, wechat.Title);
            Assert.Contains("新品推荐", wechat.Message);
            Assert.Contains("link: https://h5.example.com/#/product/detail?id=7", wechat.Message);

            if (send) wechat.ClickPositive();
            else wechat.ClickNegative();

            Assert.True(answered.Wait(10000));
            Assert.Equal(expected, answer.ErrCode);
        }
    }
}

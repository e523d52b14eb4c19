/*
 * Fetches a member URL from the user service while the page is built, then hands it to the
 * inherited LoadUrlAndCookies behind a cancelable loading dialog.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Integral
{
    public class IntegralMallPage : WebContentPage
    {
        private readonly IUserService _userService;
        private readonly IUserDialogs _userDialog;

        public IntegralMallPage() : base(null, "积分商城")
        {
            _userService = DependencyService.Get<IUserService>();
            _userDialog = UserDialogs.Instance;

            // Not awaited, so the constructor returns before the URL arrives.
            this.FetchUrlAsync();
        }

        private async void FetchUrlAsync()
        {
            // Cancelling pops this page, leaving the fetch to finish unseen.
            var dialog = _userDialog.Loading("请稍候...", async () => { await NavigationHelper.PopPageAsync(true); }, "取消", true, MaskType.None);

            try
            {
                var url = await _userService.GetMemberUrlAsync();

                LoadUrlAndCookies(new UrlWebViewSource { Url = url });
            }
            catch (System.Exception e)
            {
                _userDialog.Toast(HttpHelper.ConvertMessageForHttpException(e));
            }

            // Reached after success or a toasted failure, since the catch swallows any exception.
            dialog.Hide();
        }
    }
}

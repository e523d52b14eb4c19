using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// Share sheet of a web page: WeChat chat, WeChat moments, or cancel.
    /// </summary>
    public class WebSharePopup : BasePopupPage
    {
        public WebSharePopup(WebShareViewModel viewModel)
        {
            BindingContext = viewModel;
            var chatButton = new Button { Text = "微信好友" };
            chatButton.Clicked += async (sender, args) =>
            {
                await NavigationHelper.PopPopupAsync();
                viewModel.ShareCommand.Execute(ShareType.Session);
            };
            var momentsButton = new Button { Text = "朋友圈" };
            momentsButton.Clicked += async (sender, args) =>
            {
                await NavigationHelper.PopPopupAsync();
                viewModel.ShareCommand.Execute(ShareType.Blog);
            };
            var cancelButton = new Button { Text = "取消" };
            cancelButton.Clicked += async (sender, args) => await NavigationHelper.PopPopupAsync();
            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(16),
                Children = { new Label { Text = "分享到", FontSize = 16 }, chatButton, momentsButton, cancelButton }
            };
        }
    }
}

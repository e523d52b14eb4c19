using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// The policy shown over the sign-up page: the HTML that PolicyViewModel reads from the
    /// embedded Views/Policy.html, with a close button.
    /// </summary>
    public class PolicyPage : BasePopupPage
    {
        public PolicyPage()
        {
            var viewModel = new PolicyViewModel();
            BindingContext = viewModel;

            var webView = new WebView { VerticalOptions = LayoutOptions.FillAndExpand };
            webView.Source = new HtmlWebViewSource { Html = viewModel.Content };
            var closeButton = new Button { Text = "关闭" };
            closeButton.Clicked += async (sender, args) => await NavigationHelper.PopPopupAsync();
            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(16, 48),
                Children = { webView, closeButton }
            };
        }
    }
}

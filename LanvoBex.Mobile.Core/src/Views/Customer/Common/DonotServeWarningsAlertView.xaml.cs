/*
 * Shows a popup alert whose message is chosen by a status flag, and on acknowledgement closes
 * itself and then runs the caller's callback. ShowAsync pushes it through the navigation helper,
 * and HideAsync removes it only while it is still on the popup stack.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DonotServeWarningsAlertView : PopupPage
    {
        private DonotServeWarningsAlertViewModel _viewModel;
        private System.Action _clickAction;

        public DonotServeWarningsAlertView(bool isStatusVaild, System.Action clickAction)
        {
            // The flag picks one of two fixed messages.
            BindingContext = _viewModel = new DonotServeWarningsAlertViewModel(isStatusVaild ? "该网点在高德为有效状态，不允许禁用" : "允许禁用，禁用后营业所审核");
            _clickAction = clickAction;
            InitializeComponent();
        }

        private void IKnowClick(object sender, System.EventArgs e)
        {
            // Not awaited, so the callback runs as soon as removal starts, possibly before the
            // popup has gone.
            HideAsync();
            _clickAction?.Invoke();
        }

        public Task ShowAsync(bool animation = true)
        {
            return Core.Helpers.NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            // If this page is not on the stack, a completed task is returned, so a repeated hide
            // does nothing.
            foreach (var page in PopupNavigation.Instance.PopupStack)
            {
                if (page == this)
                {
                    return PopupNavigation.Instance.RemovePageAsync(page);
                }
            }

            return Task.CompletedTask;
        }
    }
}

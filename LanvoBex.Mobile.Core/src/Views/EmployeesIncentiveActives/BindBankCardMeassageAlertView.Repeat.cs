/*
 * Shows a popup about binding a bank card, driven by a view model built from the given
 * bank-binding status. Callers construct it, may assign the two write-only callbacks, which go
 * straight into the view model, and then call ShowAsync. Each button handler runs a view-model
 * command and dismisses the popup.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindBankCardMeassageAlertView
    {
        private BindBankCardMeassageAlertViewModel _viewModel;
        /// <summary>
        /// 签署成功回调
        /// </summary>
        public Func<Task<bool>> SignSuccessFunc
        {
            set { _viewModel.SignSuccessFunc = value; }
        }

        public Action ParticipateMotivationCenterAction
        {
            set { _viewModel.ParticipateMotivationCenterAction = value; }
        }

        public BindBankCardMeassageAlertView(BindBankStatus bankStatus)
        {
            // Assigned before InitializeComponent so the XAML bindings resolve against this view
            // model.
            BindingContext = _viewModel = new BindBankCardMeassageAlertViewModel(bankStatus);
            InitializeComponent();
        }

        void GoBindCardClick(object sender, EventArgs e)
        {
            _viewModel.GoBindCardCommand.Execute(null);
            HideAsync();
        }

        void GobackCommand(object sender, EventArgs e)
        {
            HideAsync();
            _viewModel.GobackCommand.Execute(null);
        }

        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            // Matches this instance by reference; if it is not on the popup stack, nothing is
            // removed and a completed task is returned.
            foreach (var item in Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack)
            {
                if (item == this)
                {
                    return Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(item, true);
                }
            }
            return Task.CompletedTask;
        }

    }
}

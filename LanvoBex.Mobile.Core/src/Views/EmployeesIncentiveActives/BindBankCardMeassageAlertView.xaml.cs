/*
 * Code-behind for a bank-card binding alert popup whose behavior lives in a view model created
 * from the bank-binding status. The public callback properties only forward into that view model.
 * ShowAsync pushes the page through the navigation helper, and HideAsync pulls it back off the
 * popup stack.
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
            // The dismissal is started but not awaited, so the go-back command may run while the
            // removal is still in progress; the bind-card handler instead runs its command before
            // hiding.
            HideAsync();
            _viewModel.GobackCommand.Execute(null);
        }


        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }

        public Task HideAsync()
        {
            foreach (var item in Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack)
            {
                if (item == this)
                {
                    return Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(item, true);
                }
            }
            // Reached when this page was never shown or was already removed, so repeated calls do
            // nothing.
            return Task.CompletedTask;
        }

    }
}

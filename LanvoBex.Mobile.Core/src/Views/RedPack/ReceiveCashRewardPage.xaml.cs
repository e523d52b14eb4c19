/*
 * Shows a cash reward in a popup page. The constructor builds the XAML, reads the settings
 * service, plays a ring through the view model only when red-pack voice is on, and then starts the
 * view model's initialization with the given amount and text. A close tap from the reward view
 * pops the popup.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.RedPack;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Views.RedPack
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveCashRewardPage : PopupPage
    {
        private ISettingService _settingService;

        public ReceiveCashRewardPage(decimal cashReward, string info)
        {
            InitializeComponent();
            _settingService = DependencyService.Get<ISettingService>();
            if (_settingService.IsRedPackVoiceOpen())
                viewModel.PlayRing();
            // The amount and text are wrapped in an already-completed task, so the view model gets
            // them without any further asynchronous fetch.
            viewModel.InitAsync(() => Task.FromResult((cashReward, info)));
        }

        private async void rewardView_ClosePageTapped(object sender, EventArgs e)
        {
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}

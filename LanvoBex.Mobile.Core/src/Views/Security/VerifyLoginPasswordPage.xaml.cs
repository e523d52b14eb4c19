/*
 * Popup page whose view model success hook awaits the caller's callback and then closes the popup;
 * the cancel command closes it without running the callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using LanvoBex.Mobile.Core.Helpers;

using Rg.Plugins.Popup.Pages;

using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ContentPageAttribute("验证密码")]
    public partial class VerifyLoginPasswordPage : PopupPage
    {
        public VerifyLoginPasswordPage(Func<Task> commitSucceed)
        {
            InitializeComponent();

            viewModel.CommitSucceed = async () =>
            {
                // A null callback yields a null task, so the popup just closes.
                Task asyncValue = commitSucceed?.Invoke();
                if (asyncValue != null)
                    await asyncValue;
                // Runs only after the callback finishes; if it throws, the popup stays open.
                await NavigationHelper.PopPopupAsync(true);
            };
        }

        /// <summary>
        /// Each read builds a new command instance.
        /// </summary>
        public ICommand CancelCommand =>
            new AsyncCommand(() => NavigationHelper.PopPopupAsync(true));
    }
}

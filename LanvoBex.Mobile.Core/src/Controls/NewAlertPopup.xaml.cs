/*
 * Shows an alert popup with a title, message and confirm button, and gives callers a task that
 * completes when the popup goes away. ShowAsync builds the page, pushes it and returns the
 * completion source's task. Confirming removes the page, and OnDisappearing then completes that
 * task.
 */
using LanvoBex.Mobile.Core.Helpers;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewAlertPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        private TaskCompletionSource<bool> _openCompletetionSource = new TaskCompletionSource<bool>();

        private NewAlertPopup(NewAlertConfig config)
        {
            InitializeComponent();

            TitleLabel.Text = config.Title;
            MsgLabel.Text = config.Message;
            ConfirmButton.Text = config.ConfirmButtonText;
        }

        protected override void OnDisappearing()
        {
            // The task completes on any disappearance, not only via the button. Nulling the source
            // afterwards makes later calls do nothing.
            _openCompletetionSource?.TrySetResult(true);
            _openCompletetionSource = null;
            base.OnDisappearing();
        }

        public static Task ShowAsync(string message)
        {
            return ShowAsync(new NewAlertConfig()
            {
                Message = message
            });
        }

        public static Task ShowAsync(NewAlertConfig config)
        {
            var popup = new NewAlertPopup(config);

            // The push is not awaited, so the returned task tracks dismissal rather than the push
            // itself.
            popup.PushPopupAsync();

            return popup._openCompletetionSource.Task;
        }

        private async void OnConfirmClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

/*
 * A popup whose confirm button checks the input through the view model, passes the resulting value
 * to the callback given at construction and then closes. Invalid input instead shows the returned
 * message as a three-second toast and leaves the popup open. Cancel closes it without calling the
 * callback.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Review;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.Customer.Review
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectBusinessLinePop : PopupPage
    {
        private Action<Result> _onConfirmed;

        public SelectBusinessLinePop(Action<Result> onConfirmed)
        {
            _onConfirmed = onConfirmed;
            InitializeComponent();
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            Pop();
        }

        private void ConfirmClicked(object sender, EventArgs e)
        {
            if (ViewModel.CheckInput(out string message, out Result result))
            {
                // A null callback is skipped, so the popup still closes.
                _onConfirmed?.Invoke(result);
                Pop();
            }
            else this.DisplayToastAsync(message, 3000);
        }

        /// <summary>
        /// Callers do not await this task, so the click handlers return before the popup has
        /// finished closing.
        /// </summary>
        private Task Pop()
        {
            return NavigationHelper.PopPopupAsync(true);
        }
    }
}

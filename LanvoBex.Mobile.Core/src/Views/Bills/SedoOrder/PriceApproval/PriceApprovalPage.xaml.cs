/*
 * Shows a popup that collects price approval details and hands the confirmed result back through
 * the PriceApprovalResult callback, the task from PriceApprovalAsync, or both. Each time the page
 * appears it gives the view model its confirm handler and the preset selection. Confirming
 * completes the pending task with the info and closes the popup. Closing or leaving the page any
 * other way completes it with null, which means not confirmed. A second popup for choosing
 * approvers returns its picks to the view model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PriceApproval
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PriceApprovalPage :Rg.Plugins.Popup.Pages.PopupPage
	{
        /// <summary>
        /// Created only by PriceApprovalAsync, so it stays null when the page is pushed some other
        /// way; every use checks for null first.
        /// </summary>
        private TaskCompletionSource<PriceApprovalInfo> _resultCompltionSource;
        public PriceApprovalPage()
		{
			InitializeComponent();
		}

		public PriceApprovalInfo SelectedApprovalInfo { get; set; }

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The handler is set again on each appearance and cleared on disappearing, so the view
			// model reaches this page only while it is shown.
			viewModel.ConfirmAction = ConfirmAction;
			viewModel.Selected = SelectedApprovalInfo;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			viewModel.ConfirmAction = null;
			// Left without confirm or cancel (the back key): reported as not confirmed.
			_resultCompltionSource?.TrySetResult(null);
		}

		private void ConfirmAction(PriceApprovalInfo obj)
		{
			PriceApprovalResult?.Invoke(obj);
			// Only the first outcome is kept, so the later disappearing or close finds the task
			// already completed.
			if(_resultCompltionSource!=null && !_resultCompltionSource.Task.IsCompleted)
			{
				_resultCompltionSource.TrySetResult(obj);
			}
			PopSelf();
		}

        private void PopSelf()
        {
            NavigationHelper.PopPopupAsync(this);
        }

        internal Action<PriceApprovalInfo> PriceApprovalResult { get; set; }

		private void CloseButtonClicked(object sender, EventArgs e)
		{
            if (_resultCompltionSource != null && !_resultCompltionSource.Task.IsCompleted)
            {
                _resultCompltionSource.TrySetResult(null);
            }
            PopSelf();
        }

		private void SelectApproversClicked(object sender, EventArgs e)
		{
            // The picker gets the ids of the approvers the view model already holds, and its
            // result goes back through ApproversResult.
            NavigationHelper.PushPopupAsync(new SelectApproverPage(viewModel.Approvers.Select(user => user.Id).ToList())
            {
            	ApproversResult = ApproversResult
            }, true);
        }

		private void ApproversResult(System.Collections.Generic.List<SsoUserEntity> approvers)
		{
            viewModel.OnSelectedApprovers(approvers);
        }

		public async Task<(bool Confimed, PriceApprovalInfo Info)> PriceApprovalAsync()
		{
			// The source is created before the push, so a confirm or cancel raised while the push
			// is still running completes this task.
			_resultCompltionSource = new TaskCompletionSource<PriceApprovalInfo>();
			await NavigationHelper.PushPopupAsync(this);
			var priceApprovalInfo = await _resultCompltionSource.Task;
			// A null result comes from close, the back key, or a confirm that passed null, and
			// each of these returns (false, null).
			if (priceApprovalInfo == null)
			{
				return (false, priceApprovalInfo);
			}
			return (true, priceApprovalInfo);
		}
	}
}

/*
 * Shows a popup for picking product batches and lets callers await the choice as a success flag
 * plus the chosen list. SelectAsync stores a new completion source, hooks the view model's
 * selection callback, pushes the popup and awaits the source. A selection completes it with true
 * and the list, then closes the popup. Closing it any other way completes it with false and null
 * through OnDisappearing.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product.Batch;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product.Batch {
    using Helpers;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductBatchesPopup : Rg.Plugins.Popup.Pages.PopupPage {
        /// <summary>
        /// Pending result of the current SelectAsync call; null once completed or before any call.
        /// </summary>
        TaskCompletionSource<Tuple<bool, List<ProductBatchDto>>> _resultCompletionSource;
        public ProductBatchesPopup(ProductItemViewModel itemViewModel) {
            this.InitializeComponent();
            this.ViewModel.Init(itemViewModel);
        }
        void CloseClicked(object sender, System.EventArgs e) {
            NavigationHelper.PopPopupAsync(true);
        }
        /// <summary>
        /// After a selection has already closed the popup, the source is completed and cleared, so
        /// this false result is ignored.
        /// </summary>
        protected override void OnDisappearing() {
            TrySetResult(false, null);
            base.OnDisappearing();
        }
        public async Task<Tuple<bool, List<ProductBatchDto>>> SelectAsync() {
            var completionSource = new TaskCompletionSource<Tuple<bool, List<ProductBatchDto>>>();
            _resultCompletionSource = completionSource;
            this.ViewModel.SelectedCallback = (result) => {
                if(_resultCompletionSource != null && !_resultCompletionSource.Task.IsCompleted) {
                    TrySetResult(true, result);
                    NavigationHelper.PopPopupAsync(true);
                }
            };
            await NavigationHelper.PushPopupAsync<ProductBatchesPopup>(this);
            // Awaits the local copy because TrySetResult nulls the field when it completes.
            return await completionSource.Task;
        }
        void TrySetResult(bool succeed, List<ProductBatchDto> result) {
            if(_resultCompletionSource != null && !_resultCompletionSource.Task.IsCompleted) {
                _resultCompletionSource.TrySetResult(new Tuple<bool, List<ProductBatchDto>>(succeed, result));
                // Clearing the field makes only the first outcome count.
                _resultCompletionSource = null;
            }
        }
    }
}

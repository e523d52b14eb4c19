/*
 * Connects the stock transfer edit view model to this page's controls whenever it becomes the
 * binding context, handing it callbacks for list focus, barcode scanning and keyboard closing, and
 * forwards tab focus events back to its command.
 */
using System.Threading.Tasks;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferEditPage : BasePage
    {
        public StockTransferEditPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is StockTransferEditPageViewModel viewModel)
            {
                // Both focus callbacks post their change to the main thread, so the view model may
                // call them from any thread.
                viewModel.ResetFocusUI = () => { Device.BeginInvokeOnMainThread(() => { List.FocusedItem = null; }); };
                viewModel.FocusItemUI = item => {  Device.BeginInvokeOnMainThread(() => { List.FocusedItem = item; }); };
                // Scanning is allowed only while the barcode control reports it can both process
                // and read a code.
                viewModel.ScanCodeCommand = new Command(async () => await this.ScanCode(), () => this.VxBarcode.CanProcessCode && this.VxBarcode.CanReadCode);
                viewModel.CloseKeyboardCommand = new Command(async () =>
                {
                    // The rows view is hidden while both controls drop focus, then shown again in
                    // a later main-thread post after a 1 ms wait.
                    Device.BeginInvokeOnMainThread(() => {
                        RowsCollectionView.Opacity = 0;
                        this.List.ForceUnfocus();
                        this.RowsCollectionView.ForceUnfocus();
                    });
                    await Task.Delay(1);
                    Device.BeginInvokeOnMainThread(() => { RowsCollectionView.Opacity = 1; });
                });
            }
        }

        private async Task ScanCode()
        {
            await this.VxBarcode.StartOnceAsync();
        }

        private void OnTabFocused(object sender, FocusRoutedEventArgs e)
        {
            if (this.BindingContext is StockTransferEditPageViewModel viewModel)
            {
                // The returned task is not awaited, so this handler returns before the command
                // finishes.
                viewModel.TabFocusedCommand.ExecuteAsync();
            }
        }
    }
}

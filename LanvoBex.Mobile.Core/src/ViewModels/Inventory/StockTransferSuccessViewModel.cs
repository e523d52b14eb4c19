/*
 * Shows the result of a saved stock transfer identified by Id. InitializeAsync loads Detail once
 * and then raises change notifications for the read-only properties that are computed from Detail.
 * PrintCommand loads Detail if it is still missing, builds the print data and sends it to the
 * printer behind a loading dialog. GotoDetailCommand opens the detail page for the same Id.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class StockTransferSuccessViewModel : ViewModelBase
    {
        private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();

        public long Id { get; set; }

        private StockTransferInfoDto _detail;

        public StockTransferInfoDto Detail
        {
            get => _detail;
            set => SetProperty(ref _detail, value);
        }

        /// <summary>
        /// These computed properties raise no change event themselves; NotifyPropertyChange must be
        /// called after Detail changes.
        /// </summary>
        public string BillNo => Detail?.BillNo;

        public DateTime? BillDate => Detail?.DoBillDate;

        public string BillTypeName => Detail?.BillTypeSubName;

        public string CreateUserName => Detail?.CreateUserName;

        /// <summary>
        /// Sums MinUnitQty over the lines, e.g. 10 and 5 give 15. Gives 0 when Detail or its
        /// Details is null.
        /// </summary>
        public decimal Quantity => Detail?.Details?.Sum(t => t.MinUnitQty) ?? 0;

        public decimal Weight => Detail?.Details?.Sum(t => t.Weight) ?? 0;

        /// <summary>
        /// Checked again on every read of the property.
        /// </summary>
        public bool IsPrintGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.Print);

        public ICommand GotoDetailCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync(() => new StockTransferDetailPage(Id));
        });

        public ICommand PrintCommand => new AsyncCommand(async () =>
        {
            await Proxy.GuardAsync(async () =>
            {
                DialogService.ShowLoading("正在处理，请稍候...");
                // A Detail that is already loaded is reused; the service is called only when it is
                // null.
                Detail = Detail ?? await _inventoryService.GetStockTransferAsync(Id);
                if (Detail == null)
                {
                    // Throwing here sends control to the error callback, which hides the dialog
                    // and shows the exception's prompt text.
                    throw new Exception("单据信息异常");
                }

                var chars = StockTransferHelper.GeneratePrintData(Detail);
                PrinterHelper.Instance.PostPrint(chars);

            }, async (exception) =>
            {
                DialogService.HideLoading();
                // The toast appears 200 ms after the loading dialog is hidden, not at the same
                // time.
                await Task.Delay(200);
                DialogService.Toast(exception.GetPromptMessage());
            }, async () =>
            {
                DialogService.HideLoading();
                await Task.CompletedTask;
            });
        });

        public override async Task InitializeAsync(Action completedAction = null)
        {
            // A Detail that is already set skips both the load and NotifyPropertyChange.
            if (Detail != null)
            {
                return;
            }

            await Proxy.GuardAsync(async () =>
            {
                var detail = await _inventoryService.GetStockTransferAsync(Id);
                Detail = detail;
                NotifyPropertyChange();
            });
        }

        /// <summary>
        /// Raises change for the six properties computed from Detail; any new property computed
        /// from Detail needs a line here too.
        /// </summary>
        internal void NotifyPropertyChange()
        {
            RaisePropertyChanged(nameof(BillNo));
            RaisePropertyChanged(nameof(BillDate));
            RaisePropertyChanged(nameof(BillTypeName));
            RaisePropertyChanged(nameof(CreateUserName));
            RaisePropertyChanged(nameof(Quantity));
            RaisePropertyChanged(nameof(Weight));
        }
    }
}

/*
 * Loads one stock transfer bill by StockId and shows it as a detail page: header data, products
 * grouped from the bill's detail lines with photos from local storage, and weight and quantity
 * totals. Commands open the edit, copy, print, void and recall flows. Void and recall call the
 * inventory service, then notify through RefreshCallback and the event bus and pop the page. The
 * permission flags depend on bill status and creator, so they are raised again once
 * InitializeAsync has filled DetailDto. StockId must be set before InitializeAsync or any command
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class StockTransferDetailViewModel : ViewModelBase
    {
        private readonly IInventoryService _inventoryService = DependencyService.Resolve<IInventoryService>();
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        private StockTransferInfoDto _detailDto = new StockTransferInfoDto();
        private BillStatusEnum _billStatus;
        private bool _isAllowCopy;
        public long StockId { get; set; }

        /// <summary>
        /// Only a saved bill (Id above 0) that is approved and was created by the current user can
        /// be voided.
        /// </summary>
        public bool IsAllowCancel => DetailDto.Id > 0 && DetailDto.BillStatus == BillStatusEnum.BillApproved && DetailDto.CreateUserId == CurrentUserId;
        /// <summary>
        /// Stored rather than computed: InitializeAsync sets it to true only when both of the
        /// bill's warehouses are found in local storage.
        /// </summary>
        public bool IsAllowCopy
        {
            get => _isAllowCopy;
            set => SetProperty(ref _isAllowCopy, value);
        }
        public bool IsAllowPrint => DetailDto.Id > 0;
        /// <summary>
        /// Recall is offered only on saved bills in receipt-confirmed status that were created by
        /// the current user.
        /// </summary>
        public bool IsAllowFeedBack => DetailDto.Id > 0 && DetailDto.BillStatus == BillStatusEnum.BillReceiptConfirm && DetailDto.CreateUserId == CurrentUserId;
        public Action RefreshCallback { get; set; }
        public StockTransferInfoDto DetailDto
        {
            get => _detailDto;
            set
            {
                SetProperty(ref _detailDto, value);
                // The cancel and feedback flags are read from DetailDto, so they must be raised
                // whenever it is replaced. IsAllowPrint is raised only at the end of
                // InitializeAsync.
                RaisePropertyChanged(nameof(IsAllowFeedBack),nameof(IsAllowCancel));
            }
        }
        public string BillTypeSubName => DetailDto.BillTypeSubName;
        public ObservableRangeCollection<StockTransferProductItemModel> Products { get; } = new ObservableRangeCollection<StockTransferProductItemModel>();
        /// <summary>
        /// An empty list gives 0; otherwise each product's TotalWeight is summed and passed through
        /// Round(4).
        /// </summary>
        public decimal TotalWeight => Products == null || Products.Count == 0 ? 0 : Products.Sum(t => t.TotalWeight).Round(4);

        /// <summary>
        /// Adds each product's BaseUnitQuantity, so items listed in different units are totalled on
        /// one scale.
        /// </summary>
        public decimal TotalQuantity => Products == null || Products.Count == 0 ? 0 : Products.Sum(t => t.BaseUnitQuantity).Round(4);

        /// <summary>
        /// Checks the same conditions as IsAllowCancel before navigating, so a tap does nothing
        /// unless the bill is approved and belongs to the current user. A new command object is
        /// built on every read of the property.
        /// </summary>
        public ICommand GotoEditPageCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    if (DetailDto.Id > 0 && DetailDto.BillStatus == BillStatusEnum.BillApproved && DetailDto.CreateUserId == CurrentUserId)
                        await NavigationHelper.PushPageAsync(() => new StockTransferEditPage(StockId));
                });
            }
        }

        public ICommand PrintCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await StockTransferHelper.PrintAsync(StockId);
                });
            }
        }
        /// <summary>
        /// RecallAsync returns void, so the command completes at once; success, a failed result and
        /// exceptions are all handled inside RecallAsync's guarded callbacks.
        /// </summary>
        public ICommand FeedbackCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    RecallAsync();
                });
            }
        }
        /// <summary>
        /// Voiding needs confirmation: CancelAsync is set as the popup's commit callback and runs
        /// only when the user commits.
        /// </summary>
        public ICommand InvalidCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new AlertMessagePage("作废单据", $"您确定要将移库单{DetailDto.BillNo}作废吗？", true)
                    {
                        CommitCallback = CancelAsync
                    });
                });
            }
        }

        /// <summary>
        /// After confirmation, opens the edit page with the same StockId and the second argument
        /// true, while a short toast shows progress.
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new AlertMessagePage("益分销", $"是否复制订单：{DetailDto.BillNo}", true)
                    {
                        CommitCallback = async () =>
                        {
                            DialogService.Toast("复制中...", TimeSpan.FromSeconds(0.5));
                            await NavigationHelper.PushPageAsync(() => new StockTransferEditPage(StockId, true));
                        }
                    });
                });
            }
        }

        public ICommand OperateCommand
        {
            get
            {
                // Builds a bottom-sheet action list with a single option that copies the bill
                // number to the clipboard and confirms with a toast, plus a cancel entry.
                return new Command(() =>
                {
                    var options = new List<ActionSheetOption>
                    {
                        
                        new ActionSheetOption("复制单号", async () =>
                        {
                            if (DetailDto == null)
                            {
                                return;
                            }
                            await Clipboard.SetTextAsync(DetailDto.BillNo);
                            DialogService.Toast("单号已复制");
                        }),
                    };

                    var config = new ActionSheetConfig()
                    {
                        Cancel = new ActionSheetOption("取消"),
                        UseBottomSheet = true,
                        Options = options
                    };
                    UserDialogs.Instance.ActionSheet(config);
                });
            }
        }

        /// <summary>
        /// Fetches the bill only when DetailDto is null or unsaved (Id 0), so a caller that presets
        /// a loaded DetailDto skips the service call.
        /// </summary>
        public override async Task InitializeAsync(Action completedAction = null)
        {
            DialogService.ShowLoading();
            try
            {
                if (DetailDto == null || DetailDto.Id == 0)
                {
                    var detailDto = await _inventoryService.GetStockTransferAsync(StockId);
                    DetailDto = detailDto;
                }
                // The subtype name comes from the source and destination warehouse type codes and
                // is written into the DTO itself, which BillTypeSubName then reads.
                DetailDto.BillTypeSubName = StockTransferHelper.GetTypeName(DetailDto.SrcWareHouseTypeCode, DetailDto.DestWareHouseTypeCode);

                if (DetailDto.Details.Count > 0)
                {
                    // Lines are grouped by product id, name, code, barcode and minimum factor, so
                    // a product listed in several units becomes one item whose Units holds one
                    // entry per line. For example, a box line and a piece line for product 7 with
                    // equal keys yield one item with two units.
                    var products = DetailDto.Details.GroupBy(detail => new { detail.ProdId, detail.ProdName, detail.ProdCode, detail.ProdMinBarCode, detail.MinFactor }).Select(g =>
                        new StockTransferProductItemModel
                        {
                            Id = g.Key.ProdId,
                            Barcode = g.Key.ProdMinBarCode,
                            Code = g.Key.ProdCode,
                            Name = g.Key.ProdName,
                            MinUnitFactor = g.Key.MinFactor,
                            Units = g.Select(t => new StockTransferProductUnitModel(t)).ToList(),
                        }).ToList();

                    // Only items with no photo URL are looked up. Their ids are read from the
                    // local ProductEntity store, and the first item with a matching Id takes the
                    // stored photo path.
                    var productIds = products.Where(t => string.IsNullOrEmpty(t.PhotoUrl)).Select(t => t.Id);
                    if (productIds.Any())
                    {
                        var productsDocument = await _localDataService.GetAsync<ProductEntity>(productIds);
                        foreach (var product in productsDocument)
                        {
                            var value = products.FirstOrDefault(t => t.Id == product.Id);
                            if (value != null) value.PhotoUrl = product.PhotoPathUrl;
                        }
                    }
                    Products.AddRange(products);
                }
                // Destination and source ids are requested together, and copying is allowed only
                // when exactly two warehouse entities come back.
                var src = await _localDataService.GetAsync<WarehouseEntity>(new[] { DetailDto.DestWareHouseId, DetailDto.SrcWareHouseId });
                IsAllowCopy = src.Count == 2;

                // DetailDto may have been changed in place or preset by the caller, so it and
                // every value derived from it are raised explicitly after loading.
                RaisePropertyChanged(nameof(DetailDto));
                RaisePropertyChanged(nameof(IsAllowCancel), nameof(IsAllowPrint), nameof(IsAllowFeedBack));
                RaisePropertyChanged(nameof(TotalWeight), nameof(TotalQuantity), nameof(BillTypeSubName));
            }
            catch (Exception e)
            {
                // Any failure, including one from the service call, ends in a toast; the loading
                // indicator is hidden after the catch in both cases.
                DialogService.Toast(GetMessageForHttpException(e));
            }
            DialogService.HideLoading();
        }

        /// <summary>
        /// Voids the bill through the inventory service. On success it waits 100 ms, shows an
        /// alert, calls RefreshCallback, broadcasts the change tagged "Avoid" and pops the page. A
        /// false result does nothing further.
        /// </summary>
        private void CancelAsync()
        {
            Proxy.Guard(async () =>
            {

                var cancelled = await _inventoryService.CancelStockTransferAsync(StockId);
                if (cancelled)
                {
                    await Task.Delay(100);
                    await DialogService.AlertAsync("作废成功");
                    RefreshCallback?.Invoke();
                    EventBus.Current.SendStockTransferChanged(this, StockId, "Avoid");
                    await NavigationHelper.PopPageAsync(true);
                }
            }, async exception =>
            {
                // Exceptions become a toast with the prompt message, and the page stays open.
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
        }

        /// <summary>
        /// Recalls the bill by StockId and bill number. Success follows the same alert, refresh,
        /// event ("Recall") and pop sequence as voiding; a failed result shows its Message as a
        /// toast instead.
        /// </summary>
        private void RecallAsync()
        {
            Proxy.Guard(async () =>
            {

                var result = await _inventoryService.RecallStockTransferAsync(StockId, DetailDto.BillNo);
                if (result.IsSuccess)
                {
                    await Task.Delay(100);
                    await DialogService.AlertAsync("操作成功");
                    RefreshCallback?.Invoke();
                    EventBus.Current.SendStockTransferChanged(this, StockId, "Recall");
                    await NavigationHelper.PopPageAsync(true);
                }
                else
                {
                    DialogService.Toast(result.Message);
                }
            }, async exception =>
            {
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
        }
    }
}

/*
 * Edits an order for a subsidiary customer on top of the shared cart singleton. The cart holds the
 * order lines, and this view model mirrors each cart change into separate product and gift
 * collections and a total. Init empties the cart and, when an order id is set, loads that order's
 * header fields and lines. A copied order leaves out the bill number and is submitted as a new
 * order instead of an update. Submission checks the header and cart, builds a request from cart
 * units with positive quantity and price, and sends it as a create or an update. The cart event is
 * subscribed in the constructor and removed on managed release.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    public class VirtualOrderViewModel: ViewModelBase, IVirtualViewModel
    {
        private DateTime _saleDate;
        private string _saleType;
        private string _orderType;
        private string _remark;
        private string _customerName;
        public VirtualOrderItemModel _model;
        private bool _isLoading;

        private ISubsidiaryOrderService _virtualOrderService;
        private ISedoOrderService _sedoOrderService;
        private string _billNo;
        public VirtualOrderViewModel()
        {
            _virtualOrderService = GetService<ISubsidiaryOrderService>();
            _sedoOrderService = new AppSedoService();
            RegisterEvents();
        }

        public Action SubmitCallback { get; set; }

        public string BillNo
        {
            get=> _billNo;
            set => SetProperty(ref _billNo, value);
        }

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public DateTime SaleDate
        {
            get => _saleDate;
            set => SetProperty(ref _saleDate,value);
        }

        public long SubsidiaryCustomerId { get; set; }

        public BusinessLineEnum BusinessLine { get; set; }

        /// <summary>
        /// This is recomputed on every read, so it moves to the next day if the view model stays
        /// open past midnight.
        /// </summary>
        public DateTime MinDay => DateTime.Today;
        
        public new event EventHandler<EventArgs> OnProductsChanged;
        public ObservableRangeCollection<ProductSummaryItemModel> Products { get; } = new ObservableRangeCollection<ProductSummaryItemModel>();
        public ObservableRangeCollection<ProductSummaryItemModel> Gifts { get; } = new ObservableRangeCollection<ProductSummaryItemModel>();
        public long? OrderId { get; set; }

        public bool IsCopyOrder { get; set; }
        
        /// <summary>
        /// A copied order has an OrderId and is loaded like an existing one, but IsUpdate is false,
        /// so submitting creates a new order.
        /// </summary>
        public bool IsUpdate => IsOrderExists&&!IsCopyOrder;
        public bool IsOrderExists => OrderId.HasValue;
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public string SaleType
        {
            get => _saleType;
            set => SetProperty(ref _saleType, value);
        }

        public string OrderType
        {
            get => _orderType;
            set => SetProperty(ref _orderType, value);
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        public VirtualOrderItemModel Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }

        /// <summary>
        /// Every read returns the same shared cart, so this view model and any other user of
        /// CartService.Current see the same items.
        /// </summary>
        public CartService CartService => CartService.Current;

        /// <summary>
        /// The cart does not raise a change for this property itself; CurrentOnItemsChanged raises
        /// one on every cart event.
        /// </summary>
        public decimal TotalAmount => CartService.TotalPrice;

        /// <summary>
        /// This is built anew on each read from the current customer and business line, and its
        /// order type is fixed to sales order.
        /// </summary>
        public BillConfig BillConfig => new BillConfig
        {
            IsSubsidiaryCustomer = true,
            CustomerId = SubsidiaryCustomerId,
            OrderType = OrderTypeEnum.SalesOrder,
            BusinessLine = BusinessLine,
            BussinessLineId = (int)BusinessLine
        };

        public ICommand ChangeOrderTypeCommand => new Command<string>((orderType) =>
        {
            OrderType = orderType;
        });

        public ICommand ChangeSaleTypeCommand => new Command<string>((saleType) =>
        {
            SaleType = saleType;
        });

        /// <summary>
        /// SubmitAsync is started without being awaited; its errors are caught inside it and shown
        /// as a toast.
        /// </summary>
        public ICommand SubmitCommand => new Command(() =>
        {
            SubmitAsync();
        });
        
        /// <summary>
        /// The shared cart outlives this view model, so it is reset here; otherwise the next order
        /// would start with these lines.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
            CartService.Current.Reset();
            base.ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Both collections notify bound views without any change to their contents, so views
        /// redraw after items inside them have changed.
        /// </summary>
        public  void RaiseProducts()
        {
            Products.NotifyCollectionChangedOnly();
            Gifts.NotifyCollectionChangedOnly();
        }

        /// <summary>
        /// The shared cart is emptied before an existing order's lines are loaded into it.
        /// InitAsync is not awaited, so Init returns before any order data arrives.
        /// </summary>
        public void Init()
        {
            CartService.Current.Reset();
            InitAsync();
        }

        private async Task InitAsync()
        {
            // These defaults hold for a new order; for an existing order they are overwritten
            // below with the loaded values.
            SaleType = SaleTypeCodeEnum.SellNow;
            OrderType = "101";
            Model = new VirtualOrderItemModel(this);
            if (IsOrderExists)
            {
                try
                {
                    IsLoading = true;
                    // IsOrderExists has already checked that OrderId has a value.
                    var dto = await _virtualOrderService.GetSubsidiaryOrderAsync(OrderId.GetValueOrDefault(),
                        RequestCancellationTokenSource.Token);
                    CustomerName = dto.SubsidiaryCustName;
                    if (!IsCopyOrder)
                    {
                        BillNo = dto.BillNo;
                    }
                    Model.Dto = dto;
                    SaleDate = dto.BillDate;//订单日期
                    SaleType = dto.SaleType;//销售方式
                    // The order's bill type sub-id is turned into its list code, because OrderType
                    // holds codes and GenerateEditDtoAsync converts the code back to an id on
                    // submit.
                    var outBoundType = await LovHelper.Instance.FindById(OrderTypeEnum.SaleOutboundOrder,dto.BillTypeSubId).ContinueWith(task => task.Result.Code)
                                        .IgnoreExceptionAsync(true);
                    OrderType = outBoundType;//单据类型
                    Remark = dto.Remark;
                    // Products and Gifts are filled only by cart events, so the loaded order lines
                    // reach the screen through the shared cart loaded here.
                    await CartExtension.UpdateCurrentCartAsync(dto).IgnoreExceptionAsync(true);

                }
                catch (Exception e)
                {
                    DialogService.Toast(GetMessageForHttpException(e));
                }
                // This runs after both success and failure, because the catch does not rethrow.
                IsLoading = false;
            }
        }
        /// <summary>
        /// An invalid form returns before the loading dialog opens, so HideLoading is not reached
        /// then. Any exception from building or sending the request is shown as a toast, and
        /// HideLoading still runs.
        /// </summary>
        private async Task SubmitAsync()
        {
            try
            {
                if (!await CheckSubmitValidAsync())
                {
                    return;
                }
                DialogLoading("正在提交...");
                var editDto = await GenerateEditDtoAsync();
                // IsUpdate is false for copied orders, so they go to create even though they have
                // an OrderId.
                if (IsUpdate)
                {
                    await _virtualOrderService.UpdateSubsidiaryOrderAsync(OrderId.GetValueOrDefault(), editDto,
                        RequestCancellationTokenSource.Token);
                }
                else
                {
                    await _virtualOrderService.CreateSubsidiaryOrderAsync(editDto,
                        RequestCancellationTokenSource.Token);
                }
                DialogService.Toast("提交成功");
                SubmitCallback?.Invoke();
                
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            HideLoading();
        }

        private async Task<bool> CheckSubmitValidAsync()
        {
            // Checks run in this order: bill type, sale type, cart count, then per-item rules. The
            // first failure shows its message and stops, so an empty cart with both types chosen
            // shows only the product alert.
            if (string.IsNullOrEmpty(_orderType))
            {
                DialogService.Toast("请选择单据类型");
                return false;
            }

            if (string.IsNullOrEmpty(_saleType))
            {
                DialogService.Toast("请选择销售方式");
                return false;
            }
            if (CartService.Count <=0)
            {
                await DialogService.AlertAsync($"请选择要下单的产品");
                return false;
            }

            // The query is lazy, so Any and the foreach each run CheckSpecialValid again on every
            // cart item. Each failing item adds a line of product name, colon and message, so two
            // bad items give two lines after the heading.
            var illegalItems = CartService.Items.Select(item => (Item: item, Message: item.CheckSpecialValid())).Where(v => !string.IsNullOrEmpty(v.Message));
            if (illegalItems.Any())
            {
                var messageBuilder = new System.Text.StringBuilder("验证时发现以下产品错误:");
                foreach (var illegalItem in illegalItems)
                {
                    messageBuilder.Append(illegalItem.Item.ProductName).Append(":").Append(illegalItem.Message).Append("\n");
                }
                DialogService.Alert(messageBuilder.ToString());
                return false;
            }

            return true;
        }

        private async Task<SubsidiaryOrderEditDto> GenerateEditDtoAsync()
        {
            // The chosen bill type code is mapped back to the sub-id that the request carries.
            var billTypeSubId = await LovHelper.Instance.FindByCode(OrderTypeEnum.SaleOutboundOrder, _orderType)
                .ContinueWith(task => task.Result.Id).IgnoreExceptionAsync(true);
            var editDto = new SubsidiaryOrderEditDto
            {
                BillDate = this.SaleDate,
                BillTypeSubId = billTypeSubId,
                Remark = Remark,
                SaleType = SaleType,
                SubsidiaryCustId = SubsidiaryCustomerId,
                SourceSysType = SourceSysTypeEnum.TradeDistributor,
                Details = new List<SubsidiaryOrderDetailDto>()
            };
            // Only units with positive quantity and positive price become detail lines. For
            // example, a product with two units at price 2 and quantities 0 and 3 gives one line.
            foreach (var item in CartService.Current.Items.Where(t => t.Units.Count > 0))
            {
                if (item.Units is null || item.Units.Count == 0)
                {
                    continue;
                }
                foreach (var cartItemUnit in item.Units)
                {
                    if (cartItemUnit.Quantity <= decimal.Zero|| cartItemUnit.Price <= decimal.Zero)
                    {
                        continue;
                    }
                    var detailDto = new SubsidiaryOrderDetailDto
                    {
                        Id = cartItemUnit.OrderItemId,
                        ProdCode = item.ProductCode,
                        Price = cartItemUnit.Price,
                        ProdId = item.ProductId,
                        Quantity = cartItemUnit.Quantity,
                        UnitId = cartItemUnit.UnitId,
                        ItemType = item.ItemType.GetHashCode(),
                        Remark = item.Remark,
                        Amount = cartItemUnit.Amount
                    };
                    editDto.Details.Add(detailDto);
                }
            }
            return editDto;
        }

        private void RegisterEvents()
        {
            CartService.Current.ItemsChanged+=CurrentOnItemsChanged;
        }

        private void UnRegisterEvents()
        {
            CartService.Current.ItemsChanged-=CurrentOnItemsChanged;
        }

        /// <summary>
        /// Cart events can arrive on any thread, so the handler calls itself again on the main
        /// thread before it touches the bound collections.
        /// </summary>
        private void CurrentOnItemsChanged(object sender, CartItemChangedEventArgs e)
        {
            if (!MainThread.IsMainThread)
            {
                Device.BeginInvokeOnMainThread(()=>
                {
                    CurrentOnItemsChanged(sender,e);
                });
                return;
            }

            this.RaisePropertyChanged(nameof(TotalAmount));
            switch (e.ChangeType)
            {
                // The lists are rebuilt from the cart, with normal items in Products and gifts in
                // Gifts; items of any other type appear in neither.
                case CartItemChangeType.Initialized:
                    Products.ReplaceRange(CartService.Items
                        .Where(item => item.ItemType == OrderItemType.Normal)
                        .Select(Convert).ToArray());
                    Gifts.ReplaceRange(CartService.Items
                        .Where(item => item.ItemType == OrderItemType.Gift)
                        .Select(Convert).ToArray());
                    break;
                case CartItemChangeType.Added:
                {
                    var items = PickWithItemType(e.ItemType);
                    // The new cart item is looked up by product, item type and bind type. If it is
                    // not found, Convert gives null and nothing is added, but listeners are still
                    // notified.
                    var itemModel = Convert(CartService.Find(e.ProductId, e.ItemType,e.BindType,0));
                    if (itemModel!=null)
                    {
                        items.Add(itemModel);
                    }
                    NotifyProductsChanged();
                }
                    break;
                case CartItemChangeType.Removed:
                {
                    var items = PickWithItemType(e.ItemType);
                    // Models are matched on product id only, and the first match is removed. If
                    // none matches, Remove gets null and the list stays unchanged.
                    items.Remove(FindWithId(e.ProductId, items));
                    NotifyProductsChanged();
                }
                    break;
                case CartItemChangeType.Modified:
                {
                    var items = PickWithItemType(e.ItemType);
                    var productSummaryItemModel = FindWithId(e.ProductId, items);
                    // The model is updated in place, so a modification raises neither a collection
                    // change nor OnProductsChanged.
                    productSummaryItemModel?.Modify(CartService.Find(e.ProductId, e.ItemType,e.BindType,0));
                }
                    break;
                case CartItemChangeType.Reset:
                    // An item type of None means the whole cart was reset: both lists are cleared,
                    // and OnProductsChanged is not raised.
                    if (e.ItemType == OrderItemType.None)
                    {
                        Products.Clear();
                        Gifts.Clear();
                    }
                    else
                    {
                        var items = PickWithItemType(e.ItemType);
                        items.Clear();
                        NotifyProductsChanged();
                    }
                    break;
                case CartItemChangeType.None:
                    break;
            }

        }
        private void NotifyProductsChanged()
        {
            OnProductsChanged?.Invoke(this, EventArgs.Empty);
        }

        private ProductSummaryItemModel FindWithId(long productId, IEnumerable<ProductSummaryItemModel> items)
        {
            foreach (var itemModel in items)
            {
                if (itemModel!=null&&itemModel.ProductId == productId)
                    return itemModel;
            }
            return null;
        }

        private ProductSummaryItemModel Convert(CartItem cartItem)
        {
            if (cartItem==null)
            {
                return null;
            }
            var model = new ProductSummaryItemModel(cartItem, OrderTypeEnum.SalesOrder);
            return model;
        }

        /// <summary>
        /// The shared cart outlives this view model, so the handler is removed here; otherwise the
        /// cart would keep calling into a released instance.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
            UnRegisterEvents();
        }

        private ObservableRangeCollection<ProductSummaryItemModel> PickWithItemType(OrderItemType orderItemType)
        {
            // Any item type other than Gift maps to Products.
            return orderItemType == OrderItemType.Gift ? Gifts : Products;
        }

        public ISedoOrderService SedoOrderService => _sedoOrderService;

        public ISubsidiaryOrderService SubsidiaryOrderService => _virtualOrderService;

        public void DialogLoading(string message)
        {
            DialogService.ShowLoading(message);
        }

        public void HideLoading()
        {
            DialogService.HideLoading();
        }

        public void Message(string message)
        {
            DialogService.Toast(message);
        }

        /// <summary>
        /// The page's commit and cancel callbacks are turned into an awaitable result, true on
        /// commit and false on cancel. The method completes only after one of them fires, not when
        /// the page is shown.
        /// </summary>
        public async Task<bool> Alert(string title, string message)
        {
            var completionSource = new TaskCompletionSource<bool>();
            var alertMessagePage = new AlertMessagePage(title, message, true)
            {
                CommitCallback = () => completionSource.SetResult(true),
                CancelCallback = () => completionSource.SetResult(false)
            };

            await alertMessagePage.ShowAsync();

            return await completionSource.Task;
        }

        public void RefreshOrder()
        {
        }
    }
}

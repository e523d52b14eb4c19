/*
 * Drives an order confirmation screen: it turns the shared cart into two bound lists of order
 * lines (sales and gifts), loads either an existing order or a saved draft, and then submits or
 * cancels the order. Initialize first resolves the current order id. It then loads the order
 * (rebuilding BillConfig and the cart) or the draft, then the customer, then fills BillItems and
 * GiftItems. Only after that does it subscribe to cart changes, which HandleCartChanged mirrors
 * onto the lists on the main thread. Totals come from cart line prices minus an order-level
 * discount. Subclasses supply customer loading, contact lookup, the add-product rule and the
 * actual submit, and the cart subscription is dropped in ReleaseManagedResources.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Acr.UserDialogs;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
	/// <summary>
	/// Subclasses choose local or remote services through isLocal and must implement SubmitAsync,
	/// which SubmitCommand reaches only after validation and an explicit user confirmation.
	/// </summary>
	public abstract class SubmitConfirmViewModel : BillConfirmViewModel<SaleOrderItemViewModel>, IBillChecker
	{
		protected readonly ICustomerService _customerService;
		protected readonly IBaseDataService _baseDataService;
		protected readonly ISaleOrderService _orderService;
		/// <summary>
		/// Also handed to ProductListPage, so product picking uses the same local or remote source
		/// as the order services.
		/// </summary>
		protected readonly bool _isLocal;
		private bool _isUpdate;

		public ObservableRangeCollection<object> Items { get; } = new ObservableRangeCollection<object>();
		public abstract BusinessLineEnum BusinessLine { get; }

		public abstract bool IsCancelEnabled { get; }
		public abstract bool IsCpTerminalCustomer { get; }
		
		protected abstract bool IsSubsidiaryCust { get; }

		public abstract string BillType { get; }
		public abstract string BIllTypeName { get; }

		protected abstract void CheckAddProductRule(OrderItemType type);

		public abstract ICommand SelectDistributorBranchCommand { get; }
		
		/// <summary>
		/// Initial button text; Initialize replaces it depending on whether an existing order is
		/// being edited.
		/// </summary>
		private string _subitMessage = "下单";

		/// <summary>
		/// isLocal selects the local or remote customer and order services, while the base data
		/// service always comes from the service locator. A positive orderId empties the shared
		/// cart so lines from a previous screen are not mixed into the order about to be loaded.
		/// </summary>
		protected SubmitConfirmViewModel(bool isLocal, long orderId = 0)
		{
			_isLocal = isLocal;

			if (!isLocal)
			{
				_customerService = new CustomerService();
				_orderService = new SaleOrderService();
			}
			else
			{
				_customerService = new LocalCustomerService();
				_orderService = new LocalSaleOrderService();
			}

			_baseDataService = GetService<IBaseDataService>();
			_ = GetService<IProductService>();
			OrderId = orderId;

			if (orderId > 0)
			{
				Cart.Reset();
			}
		}


			
		private string _saleOrderNo = "--";
		/// <summary>
		/// Sentinel: any value not above zero makes RealPrice fall back to summing the cart, and
		/// LoadItems resets it to -1.
		/// </summary>
		private decimal _realPrice = -1;
		private LayoutState _currentState = LayoutState.Empty;

		public LayoutState CurrentState
		{
			get { return _currentState; }
			set { SetProperty(ref _currentState, value); }
		}

		public CartService Cart => CartService.Current;

		protected SaleOrderEditRetDto Order { get; set; }

		public long DistributorId { get; set; }
		public long BranchId { get; set; }
		
		private bool _isCustomerSharing;
		public bool IsCustomerSharing
		{
			get => _isCustomerSharing;
			set => SetProperty(ref _isCustomerSharing, value);
		}

		private bool _isCancelling;

		public bool IsCancelling
		{
			get => _isCancelling;
			set => SetProperty(ref _isCancelling, value);
		}

		/// <summary>
		/// Order-level discount plus every cart line's own discount.
		/// </summary>
		public decimal TotalDiscounts => Discounts + Cart.Items.Sum(i => i.Discounts);

		private decimal _discounts;

		public decimal Discounts
		{
			get => _discounts;
			set
			{
				// Clamped to the current RealPrice, e.g. with RealPrice 80 an input of 100 is
				// stored as 80, so TotalAmount becomes 0 rather than negative. The clamp applies
				// only at assignment and is not re-applied when the cart later changes; dependent
				// totals are re-raised here.
				_discounts = value > RealPrice ? RealPrice : value;
				RaisePropertyChanged(nameof(Discounts), nameof(TotalDiscounts), nameof(TotalAmount));
			}
		}

		private string _discountsDescription;

		public string DiscountsDescription
		{
			get => _discountsDescription;
			set
			{
				_discountsDescription = value;
				RaisePropertyChanged(nameof(DiscountsDescription));
			}
		}
		private bool _showDiscount;

		public bool ShowDiscount
		{
			get => _showDiscount;
			set => SetProperty(ref _showDiscount, value);
		}

		private string _orderRemark;

		public string OrderRemark
		{
			get => _orderRemark;
			set => SetProperty(ref _orderRemark, value);
		}

		public decimal TotalAmount
		{
			get
			{
				var total = RealPrice;
				// With RealPrice 120 and Discounts 20 this gives 100; a zero price gives 0
				// whatever the discount.
				return total == 0 ? 0 : total - Discounts;
			}
		}

		protected decimal RealPrice
		{
			// A positive _realPrice overrides; otherwise the sum of TotalPrice over all cart
			// items.
			get => _realPrice > 0 ? _realPrice : Cart.Items.Sum(t => t.TotalPrice);
		}

		public string SaleOrderNo
		{
			get => _saleOrderNo;
			set => SetProperty(ref _saleOrderNo, value);
		}

		private ID _orderId;
		public ID OrderId
		{
			get => _orderId;
			set
			{
				_orderId = value;
				// IsUpdate follows ID validity; only IsUpdate raises a change notification,
				// OrderId itself does not.
				IsUpdate = _orderId.IsValid;
			}
		}
		public bool IsUpdate
		{
			get => _isUpdate;
			set => SetProperty(ref _isUpdate, value);
		}



		private BillConfig _billConfig;
		public BillConfig BillConfig
		{
			get => _billConfig;
			set
			{
				_billConfig = value;
				// CompanyId mirrors the config and becomes 0 when the config is null.
				CompanyId = value?.CompanyId ?? 0;
			}
		}

		public string SubitMessage
		{
			get => _subitMessage;
			set => SetProperty(ref _subitMessage, value);
		}



		/// <summary>
		/// A new command object is created on every read. The busy guard and CheckSubmitAsync run
		/// before the confirmation popup. On commit the id is refreshed through GetLatestIdAsync so
		/// SubmitAsync works on the latest order id. Because of ConfigureAwait(false), SubmitAsync
		/// may continue off the UI thread.
		/// </summary>
		public override ICommand SubmitCommand => new AsyncCommand(async () =>
		{
			if (IsBusy) return;
			if(! await CheckSubmitAsync()) return;
			await NavigationHelper.PushPopupAsync(new AlertMessagePage(Resource.Dialog_Tip,
				Resource.Alert_Confirm_Purchase_Order, true)
			{
				CommitCallback = async () =>
				{
					var latestId = await OrderId.GetLatestIdAsync(OfflineModule.Order, cancellationToken: CancellationToken.None)
						.ConfigureAwait(false);
					OrderId = latestId;
					await SubmitAsync();
				}
			});
			
		});
		

		/// <summary>
		/// Accepts an OrderItemType, its name as a string, or its int value; any other argument
		/// throws ArgumentException. That exception, like any thrown by CheckAddProductRule to
		/// block the add, ends up as a top toast.
		/// </summary>
		public virtual ICommand AddProductCommand => new AsyncCommand<object>(async (args) =>
		{
			try
			{
				var type = args switch
				{
					OrderItemType pt => (OrderItemType)pt,
					string s => Enum.Parse<OrderItemType>(s),
					int i => (OrderItemType)i,
					_ => throw new ArgumentException(nameof(args))
				};

				CheckAddProductRule(type);

				FixBillConfig();

				// The modal product page gets the customer, distributor, branch and stamped
				// config; when it unloads, ProductPagePoppedCallback receives the item type that
				// was opened.
				if (OrderId > 0 || type == OrderItemType.ProductGift)
				{
					var giftPage = new ProductListPage(_isLocal, CustomerId, DistributorId, BranchId,
						isModal: true, type: type, billConfig: BillConfig);
					giftPage.Unloaded += (_, _) => ProductPagePoppedCallback?.Invoke(type);
					await NavigationHelper.PushPageAsync(giftPage);
					return;
				}
				
				var page = new ProductListPage(_isLocal, CustomerId, DistributorId, BranchId,
					isModal: true, type: type, billConfig: BillConfig);
				page.Unloaded += (_, _) => ProductPagePoppedCallback?.Invoke(type);
				await NavigationHelper.PushPageAsync(page);
			}
			catch (Exception e)
			{
				DialogService.Toast(e.GetPromptMessage(), position: ToastPosition.Top);
			}
		});

		/// <summary>
		/// Stamps the subclass's bill type code and name onto the shared config before it reaches
		/// the product page; it does nothing when no config is set.
		/// </summary>
		private void FixBillConfig()
		{
			if (BillConfig == null) return;
			BillConfig.BillType = BillType;
			BillConfig.BillTypeName = BIllTypeName;
		}

		/// <summary>
		/// Only clears the discount: an empty editor or entry on a focus event, or text cleared to
		/// empty, sets Discounts to 0. Non-empty text is not parsed here, and other argument types
		/// are ignored.
		/// </summary>
		public ICommand ChangeDiscountsCommand => new Command(args =>
		{
			switch (args)
			{
				case FocusEventArgs { VisualElement: BorderlessEditor editor }:
					if (string.IsNullOrEmpty(editor.Text))
					{
						Discounts = 0;
					}

					break;
				case FocusEventArgs { VisualElement: BorderlessEntry entry }:
					if (string.IsNullOrEmpty(entry.Text))
					{
						Discounts = 0;
					}

					break;
				case TextChangedEventArgs entry:
					if (string.IsNullOrEmpty(entry.NewTextValue))
					{
						Discounts = 0;
					}

					break;
			}
		});

		public ICommand DestroyOrderCommand =>
			new AsyncCommand(
				async () =>
				{
					// Group users may cancel only orders of subsidiary customers.
					if (!IsSubsidiaryCust && PreferenceService.IsGroupUser)
					{
						DialogService.Toast("仅允许经销商人员操作", position: ToastPosition.Top);
						return;
					}

					await NavigationHelper.PushPopupAsync(
						new OrderDestroyPopupPage(Order?.CustName)
						{
							CommitCallback = async () =>
							{
								IsCancelling = true;
								// On success the order is marked, the cancel callback gets the id
								// and the page closes. On failure a toast is shown and the page
								// stays open. IsCancelling is cleared after either path.
								try
								{
									await _orderService.CancelAsync(new long[] { OrderId });
									ChangeOrderStatusToDestroy();
									CancelOrderCallback?.Invoke(OrderId);
									await NavigationHelper.PopPageAsync();
								}
								catch (Exception e)
								{
									DialogService.Toast(GetMessageForHttpException(e), position: ToastPosition.Top);
								}

								IsCancelling = false;
							}
						});
				});

		#region Cart manage

		/// <summary>
		/// Requires BillConfig to be set; it drops cart items according to the config's channel
		/// type.
		/// </summary>
		internal async void CheckAndFilterItems()
		{
			Cart.RemoveWithChannelType(BillConfig.ChannelTypeId);
		}
		
		/// <summary>
		/// Three gates in order: an empty cart, per-item validation errors, then stock overflow.
		/// Each item error is reported as one line "name:error" inside a single alert.
		/// </summary>
		private async Task<bool> CheckSubmitAsync()
		{
			if (Cart.Count <= 0)
			{
				await DialogService.AlertAsync("请选择要下单的产品");
				return false;
			}

			var items = Cart.Items;
			var errItems = items.Select(item => (item, err: item.CheckSpecialValid()))
				.Where(v => !string.IsNullOrEmpty(v.err))
				.ToList();
			if (errItems.Any())
			{
				var sb = new StringBuilder();
				sb.Append("验证时发现以下产品错误:");
				foreach (var v in errItems)
				{
					sb.Append(v.item.ProductName).Append(":").Append(v.err).Append("\n");
				}

				DialogService.Alert(sb.ToString());
				return false;
			}

			// Collects items for which CheckStockOverflow returns true. For OrderTypeEnum.Order
			// this blocks submission; for other types the user may confirm and continue. Example:
			// two over-stock items on a Sale bill produce one confirm listing both names.
			var overlooked = items.Select(item => (item, normal: item.CheckStockOverflow(this)))
				.Where(v => v.normal).ToList();

			if (overlooked.Any())
			{
				var msg = new StringBuilder();
				if (BillConfig?.OrderType == OrderTypeEnum.Order)
				{
					msg.AppendLine("以下产品超过可用库存量,无法下单");
				}
				else
				{
					msg.AppendLine("以下产品购买数量超过可用库存量，是否继续？\n");
				}

				foreach (var v in overlooked)
				{
					msg.AppendLine(v.item.ProductName);
				}

				if (BillConfig?.OrderType == OrderTypeEnum.Order)
				{
					await DialogService.AlertAsync(msg.ToString());
					return false;
				}

				if (!await DialogService.ConfirmAsync(msg.ToString()))
				{
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Requires Order to be loaded; the change is raised so the binding re-reads
		/// IsCancelEnabled after the status changes.
		/// </summary>
		protected void ChangeOrderStatusToDestroy()
		{
			Order.StatusId = 1;
			RaisePropertyChanged(nameof(IsCancelEnabled));
		}

		protected abstract Task LoadCustomerAsync();
		protected abstract long GetContactId(SaleOrderEditRetDto order, string phone, string name);

		protected abstract Task SubmitAsync();

		/// <summary>
		/// Runs as async void, so its failures are handled here. Any exception is tracked, toasted
		/// and closes the page, and the loading indicator is hidden in finally. Subscribing to cart
		/// changes last means cart events raised while loading are not handled by
		/// HandleCartChanged.
		/// </summary>
		public async void Initialize()
		{
			var latestId = await OrderId.GetLatestIdAsync(OfflineModule.Order, cancellationToken: CancellationToken.None)
				.ConfigureAwait(false);
			OrderId = latestId;
			// Button text depends on whether an existing order was resolved.
			SubitMessage = OrderId > 0 ? "保存" : "下单";
			
			DialogService.ShowLoading(Resource.Common_Message_Loading);
			try
			{
				if (OrderId > 0)
				{
					await LoadOrderAsync();
				}
				else
				{
					// New orders always load the draft as a Sale type here.
					await LoadDraftToCartAsync(OrderTypeEnum.Sale);
				}
				
				// For an existing order, Extra was just built from that order, so these repeat
				// what LoadOrderAsync set. For a new order they come from whatever BillConfig the
				// caller supplied.
				if (BillConfig?.Extra != null)
				{
					Discounts = BillConfig.Extra.Discounts;
					OrderRemark = BillConfig.Extra.BillRemark;
					DiscountsDescription = BillConfig.Extra.DiscountsDesc;
				}

				await LoadCustomerAsync();

				LoadItems();

				Cart.ItemsChanged += HandleCartChanged;
			}
			catch (Exception e)
			{
				e.Track();

				DialogService.Toast(GetMessageForHttpException(e), position: ToastPosition.Top);

				await NavigationHelper.PopPageAsync();
			}
			finally
			{
				DialogService.HideLoading();
			}
		}

		/// <summary>
		/// A null order returns early and leaves the defaults in place. Otherwise the order updates
		/// the current cart and a full BillConfig is rebuilt from it. Assigning BillConfig also
		/// sets CompanyId through its setter.
		/// </summary>
		private async Task LoadOrderAsync()
		{
			Order = await _orderService.GetAsync(OrderId);
			if (Order == null) return;

			await Order.UpdateCurrentCartAsync();

			RaisePropertyChanged(nameof(IsCancelEnabled));

			DistributorId = Order.DistributorId;

			// Splits the stored delivery contact into name and phone, which feed both the config
			// and GetContactId.
			var (name, phone) = DeliveryContactHelper.Split(Order.DeliverContact);

			// EmpId is kept only for subsidiary customers. The branch name comes from the branch
			// list and falls back to the order's own name. BillType is looked up by sub type id;
			// ContinueWith reads task.Result, so a failed lookup surfaces as an exception in
			// Initialize's catch.
			BillConfig = new BillConfig()
			{
				OrderType = OrderTypeEnum.Sale,
				BillId = OrderId,
				CustomerId = Order.CustId,
				Address = Order.DeliverAddr,
				Name = Order.CustName,
				BillTypeName = Order.BillTypeSubName,
				SaleType = Order.SaleTypeId,
				SaleTypeName = Order.SaleTypeName,
				DeliveryType = Order.DelId,
				DeliveryTypeName = Order.DeliverName,
				CompanyId = Order.CompanyId,
				DistributorId = Order.DistributorId,
				PurchaseDate = Order.DoBillDate,
				EmpId = Order.IsSubsidiaryCust ? Order.EmpId : null,
				CompanyBranchId = Order.CompBranchId,
				BranchId = Order.CompBranchId,
				ChannelTypeId = Order.CustChannelTypeId,
				BranchName = await GetBranchNameAsync(Order.CompBranchId, Order.CompBranchName),
				PhoneNumber = phone,
				Contact = name,
				IsSubsidiaryCustomer = Order.IsSubsidiaryCust,
				BusinessLine = (BusinessLineEnum)(int) Order.CustBussLineId,
				CustContact = Order.CustContacts?.Select(t=>new Custcontact()
				{
					CustContactor = t.CustContactor,
					Address = t.Address,
					ContactTel = t.ContactTel
				}).ToList(),
				ContactId = GetContactId(Order, phone, name),
				BillType = await LovHelper.Instance
					.FindById(OrderTypeEnum.销售订单, Order.BillTypeSubId)
					.ContinueWith(task => task.Result.Code),
				Extra = new Extra()
				{
					Discounts = Order.CostDiscountAmount,
					DiscountsDesc = Order.CostDiscountRemark,
					BillRemark = Order.Remark
				}
			};

			CustomerId = Order.CustId;
			SaleOrderNo = Order.BillNo;

			Discounts = Order.CostDiscountAmount;
			OrderRemark = Order.Remark;
			DiscountsDescription = Order.CostDiscountRemark;
		}

		/// <summary>
		/// Inventory and Order types go through the Sedo draft loader with the given type, and
		/// every other type through the sale order loader. A missing config defaults to distributor
		/// 0 and OutdoorCosmetics.
		/// </summary>
		protected async Task LoadDraftToCartAsync(OrderTypeEnum orderType)
		{
			if (orderType == OrderTypeEnum.Inventory || orderType == OrderTypeEnum.Order)
			{
				await BillDraftService.Current.LoadSedoOrderToCartAsync(CustomerId, BillConfig?.ChannelTypeId,
					BillConfig?.DistributorId ?? 0,
					orderType,
					BillConfig?.BusinessLine ?? BusinessLineEnum.OutdoorCosmetics);
			}
			else
			{
				await BillDraftService.Current.LoadSaleOrderToCartAsync(CustomerId, BillConfig?.ChannelTypeId,
					BillConfig?.DistributorId ?? 0, BillConfig?.BusinessLine ?? BusinessLineEnum.OutdoorCosmetics);
			}
		}

		/// <summary>
		/// Appends at most size new lines per call and only considers cart items with at least one
		/// unit. It returns early once the lists already hold as many lines as such items. Sales
		/// lines come first and gifts fill the remainder. Example: with size 10, four new sales and
		/// eight new gifts yield four sales lines and six gift lines.
		/// </summary>
		internal void LoadItems(int size = 10)
		{
			var itemsInCart = Cart.Items.Where(t => t.Units?.Count > 0).ToList();
			if (itemsInCart.Count <= BillItems.Count + GiftItems.Count) return;
			DialogService.ShowLoading("正在加载...");
			// Resetting the sentinel makes totals come from the cart sum again.
			_realPrice = -1;
			Device.BeginInvokeOnMainThread(() =>
			{
				var billProductIds = BillItems.Select(t => t.ProductId).ToList();
				var eBillItems = itemsInCart.Where(t =>
						t.ItemType == OrderItemType.ProductSales && !billProductIds.Contains(t.ProductId))
					.Take(size)
					.Select(ConvertToOrderItem).ToList();

				if (eBillItems.Any())
				{
					BillItems.AddRange(eBillItems, NotifyCollectionChangedAction.Add);
				}

				// When ten sales lines were added in this pass, gifts wait for a later call.
				if (eBillItems.Count >= 10)
				{
					return;
				}

				var giftProductIds = GiftItems.Select(t => t.ProductId).ToList();
				var eGiftItems = itemsInCart.Where(t =>
						t.ItemType == OrderItemType.ProductGift && !giftProductIds.Contains(t.ProductId))
					.Take(size - eBillItems.Count)
					.Select(ConvertToOrderItem).ToList();

				if (eGiftItems.Any())
				{
					GiftItems.AddRange(eGiftItems, NotifyCollectionChangedAction.Add);
				}
			});
			DialogService.HideLoading();
		}

		/// <summary>
		/// Matches a line by product id inside the sales or gift list. A missing line is created
		/// and appended, and any other item type throws ArgumentOutOfRangeException. An existing
		/// line gets its warehouse and units copied, then Update refreshes it.
		/// </summary>
		private void AddOrUpdate(CartItem item)
		{
			var orderItem = item.ItemType switch
			{
				OrderItemType.ProductSales => BillItems.FirstOrDefault(t => t.ProductId == item.ProductId),
				OrderItemType.ProductGift => GiftItems.FirstOrDefault(t => t.ProductId == item.ProductId),
				_ => null,
			};
			if (orderItem == null)
			{
				orderItem = ConvertToOrderItem(item);
				switch (item.ItemType)
				{
					case OrderItemType.ProductSales:
						BillItems.Add(orderItem);
						break;
					case OrderItemType.ProductGift:
						GiftItems.Add(orderItem);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}

				return;
			}

			orderItem.WarehouseId = item.WarehouseId;
			orderItem.WarehouseName = item.WarehouseName;
			orderItem.Units = ConvertUnitsFromCartItem(item);
			orderItem.Update();
		}

		/// <summary>
		/// The bound lists are changed only inside BeginInvokeOnMainThread, and Task.Run merely
		/// queues that work. Exceptions are tracked and not rethrown, so a bad event leaves the
		/// lists as they were.
		/// </summary>
		private async void HandleCartChanged(object sender, CartItemChangedEventArgs args)
		{
			await Task.Run(() =>
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					try
					{
						switch (args.ChangeType)
						{
							case CartItemChangeType.Added:
							case CartItemChangeType.Modified:
								// Added and Modified look up the cart item by bind type, item type
								// and product id, then add or refresh its line.
								var cartItem = Cart.Items.FirstOrDefault(t =>
									t.BindType.IsIn(args.BindType) &&
									t.ItemType == args.ItemType &&
									t.ProductId == args.ProductId);
								AddOrUpdate(cartItem);
								RaisePropertyChanged(nameof(TotalAmount));
								break;
							case CartItemChangeType.Removed:
								switch (args.ItemType)
								{
									case OrderItemType.ProductSales:
										BillItems.Remove(BillItems.FirstOrDefault(t =>
											t.ProductId == args.ProductId));
										break;
									case OrderItemType.ProductGift:
										GiftItems.Remove(GiftItems.FirstOrDefault(t =>
											t.ProductId == args.ProductId));
										break;
								}

								RaisePropertyChanged(nameof(TotalAmount));
								break;
							// Initialized rebuilds both lists from the whole cart; Reset clears
							// the list named by the item type, and None clears both.
							case CartItemChangeType.Initialized:
								var items = Cart.Items.Where(item => item.ItemType == OrderItemType.ProductSales)
									.Select(ConvertToOrderItem)
									.ToArray();
								var gifts = Cart.Items.Where(item => item.ItemType == OrderItemType.ProductGift)
									.Select(ConvertToOrderItem).ToArray();
								BillItems.Clear();
								GiftItems.Clear();
								BillItems.AddRange(items, NotifyCollectionChangedAction.Add);
								GiftItems.AddRange(gifts, NotifyCollectionChangedAction.Add);

								break;
							case CartItemChangeType.Reset:
								switch (args.ItemType)
								{
									case OrderItemType.None:
										BillItems.Clear();
										GiftItems.Clear();
										break;
									case OrderItemType.ProductSales:
										BillItems.Clear();
										break;
									case OrderItemType.ProductGift:
										GiftItems.Clear();
										break;
								}

								break;
						}
					}
					catch (Exception e)
					{
						e.Track();
					}
				});
			});
		}

		/// <summary>
		/// The popup gets the product, context ids, and stock-check and return flags derived from
		/// BillType.
		/// </summary>
		private void HandleItemModifyRequest(SaleOrderItemViewModel model)
		{
			if (model == null) return;

			var page = new ProductModifyPage(model.ProductId,
				DistributorId,
				CompanyId,
				BranchId,
				CustomerId,
				BusinessLine,
				model.PurchaseItemType,
				IsSaleReturn,
				IsNeedCheckStock,
				OrderId,
				BillConfig?.ChannelTypeId);
			page.Submitted += (_, _) =>
			{
			};
			Device.BeginInvokeOnMainThread(async () => await NavigationHelper.PushPopupAsync(page));
		}

		/// <summary>
		/// The product is removed from the cart with the Included bind type, then from its list,
		/// and then from the persisted draft. An unknown item type throws before the draft is
		/// touched, and BillConfig must be set.
		/// </summary>
		private async void HandleItemRemoveRequest(SaleOrderItemViewModel model)
		{
			if(model == null) return;
			Cart.Remove(model.ProductId, model.PurchaseItemType, bindType: SedoProductBindType.Included);
			switch (model.PurchaseItemType)
			{
				case OrderItemType.ProductSales:
					BillItems.Remove(model);
					break;
				case OrderItemType.ProductGift:
					GiftItems.Remove(model);
					break;
				default: throw new ArgumentOutOfRangeException();
			}
			RaisePropertyChanged(nameof(TotalAmount));
			await BillDraftService.Current.DeleteSalesOrderCartItemAsync(CustomerId, BillConfig.DistributorId,
				BusinessLine, model.ProductId, model.PurchaseItemType);
		}


		#endregion

		/// <summary>
		/// Unsubscribing keeps the cart singleton from holding and calling into this view model
		/// after release.
		/// </summary>
		protected override void ReleaseManagedResources()
		{
			base.ReleaseManagedResources();
			Cart.ItemsChanged -= HandleCartChanged;
		}

		/// <summary>
		/// Prefers the short name when present and wires the line's modify and remove requests back
		/// to this view model.
		/// </summary>
		protected override SaleOrderItemViewModel ConvertToOrderItem(CartItem item)
		{
			return new SaleOrderItemViewModel
			{
				PurchaseItemType = item.ItemType,
				ProductId = item.ProductId,
				ProductCode = item.BarCode,
				ProductName = !string.IsNullOrEmpty(item.SimpleName) ? item.SimpleName : item.ProductName,
				ProductPhotoPath = item.PhotoPath,
				ModifyRequested = HandleItemModifyRequest,
				RemoveRequested = HandleItemRemoveRequest,
				WarehouseId = item.WarehouseId,
				WarehouseName = item.WarehouseName,
				ChannelTypeId = item.ChannelTypeId,
				Units = ConvertUnitsFromCartItem(item)
			};
		}

		/// <summary>
		/// Fetches the whole branch list and picks by id. Any failure or a missing match yields
		/// defaultValue.
		/// </summary>
		protected virtual async Task<string> GetBranchNameAsync(long id, string defaultValue = "")
		{
			try
			{
				var branchs = await _customerService.GetCompBranchListAsync();
				return branchs?.FirstOrDefault(t => t.Id == id)?.Name ?? defaultValue;
			}
			catch (Exception e)
			{
				e.Track();
				return defaultValue;
			}
		}

		/// <summary>
		/// IsNeedCheckStock and IsSaleReturn are exact complements over the codes "102" and "114",
		/// compared ordinally. A null BillType needs a stock check and is not a return.
		/// </summary>
		public bool IsNeedCheckStock =>
			!string.Equals(BillType, "102") &&
			!string.Equals(BillType, "114");

		public bool IsSaleReturn =>
			string.Equals(BillType, "102") ||
			string.Equals(BillType, "114");
	}
}

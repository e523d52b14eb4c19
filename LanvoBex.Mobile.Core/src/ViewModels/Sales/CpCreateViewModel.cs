/*
 * Drives the screen that starts a new CP bill: it gathers a customer, delivery, bill and sale
 * types, contact data and an optional linked sale order or return bill, then hands a BillConfig to
 * the next page. Choosing a customer calls GetCustomer. GetCustomer loads the customer record and
 * fills branch, distributor, channel, address and a default sale type. For a newly chosen customer
 * it also pulls any saved draft through GetOrderDraftAsync. Linking a sale order or return bill
 * copies that bill's fields and reloads the customer without overwriting its contact data. Three
 * picker view models are created once and reused, and their callbacks write the chosen code and
 * name back here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using Microsoft.AppCenter.Analytics;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Sales
{
    /// <summary>
    /// 商代-新建CM
    /// </summary>
    public class CpCreateViewModel : BaseCreateSedoViewModel
    {
        #region private filed

        /// <summary>
        /// Id of the chosen customer. The commands treat null or any value of zero or less as no
        /// customer. GetCustomer sets it, and the linked-bill callbacks also set it directly.
        /// </summary>
        private long? _customerId;

        private string _deliveryAddress;
        private string _phoneNumber;
        private string _contact;
        private string _customerName;
        private string _refBillNo;

        /// <summary>
        /// Linked sale order. An id above zero locks the customer, sale type and branch choices and
        /// sends ConfirmCommand straight to submit confirmation.
        /// </summary>
        private string _saleOrderNo;
        private long _saleOrderId;


        /// <summary>
        /// The pickers live as long as this view model. Each command sets SelectCode before pushing
        /// a picker, so it reopens showing the current value.
        /// </summary>
        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;
        private readonly BillTypesViewModel _billTypesViewModel;
        private readonly SaleTypesViewModel _saleTypesViewModel;

        private bool _isSubsidiaryCustomer; //是否下属客户
        private bool _isCpTerminalCustomer; //是否是商代客户
        private bool _isCustomerSharing; //是否开启经销商共享客户

        /// <summary>
        /// Employee picked through SelectEmployeeCommand. Only the id goes into BillConfig; the
        /// name is for display.
        /// </summary>
        private long? _empId;
        private string _empName;

        #endregion

        public CpCreateViewModel(bool isLocal, CreatOrderConfig config = null) : base(isLocal)
        {
            // The config is optional, and only its CustomerId is read.
            _customerId = config?.CustomerId;

            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel(DeliveryType)
            {
                SelectCallback = result =>
                {
                    // Each picker callback writes both code and name so the pair stays consistent.
                    DeliveryType = result.Code;
                    DeliveryTypeName = result.Name;
                }
            };
            // Runs once the delivery types have loaded and is marshalled to the main thread. It
            // takes the first item only when no delivery type is set, so an existing default or
            // draft value is kept.
            _pickDeliveryTypesViewModel.DeliveryTypesFetched = () => //配送方式默认“送货”
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (string.IsNullOrEmpty(DeliveryType))
                    {
                        var item = _pickDeliveryTypesViewModel.GetSelectItem(0);
                        DeliveryType = item.Code;
                        DeliveryTypeName = item.Name;
                    }
                });
            };
            // Bill types are loaded for the CP order type.
            _billTypesViewModel = new BillTypesViewModel(OrderTypeEnum.CP)
            {
                SelectCallback = result =>
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;
                }
            };
            _saleTypesViewModel = new SaleTypesViewModel()
            {
                SelectCallback = result =>
                {
                    SaleType = result.Code;
                    SaleTypeName = result.Name;
                }
            };


            // Defaults set after the pickers exist. Because DeliveryType is filled here, the
            // fetched callback above leaves it alone unless it is later cleared.
            DeliveryType = "DG";
            DeliveryTypeName = "送货";
            IsSubsidiaryCustomer = false;
            IsCpTerminalCustomer = true;
            if (config is not null)
            {
                if (config.CustomerId != null)
                {
                    // GetCustomer is async void, so the constructor carries on before the customer
                    // data arrives.
                    GetCustomer(config.CustomerId.Value);
                }
            }

            // Also fire-and-forget. IsCustomerSharing stays false until the parameter arrives,
            // which keeps SelectDistributorBranchCommand inert meanwhile.
            GetIsEnableCustomerShare();

            // Keeps the sale type picker's BillCode in step with BillType on every change,
            // including changes made while loading drafts or linked bills.
            PropertyChanged += (object sender, PropertyChangedEventArgs args) =>
            {
                if (args.PropertyName == nameof(BillType))
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };
        }

        public string EmpName
        {
            get => _empName;
            set => SetProperty(ref _empName, value);
        }

        public bool IsCpTerminalCustomer
        {
            get => _isCpTerminalCustomer;
            set => SetProperty(ref _isCpTerminalCustomer, value);
        }

        #region public filed

        public string DeliveryAddress

        {
            get => _deliveryAddress;
            set => SetProperty(ref _deliveryAddress, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public string Contact
        {
            get => _contact;
            set => SetProperty(ref _contact, value);
        }

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public string RefBillNo
        {
            get => _refBillNo;
            set => SetProperty(ref _refBillNo, value);
        }

        /// <summary>
        /// Holds the customer's delivery address id. It comes from DeliveryAddressId or from a
        /// draft's AddressId.
        /// </summary>
        public long ContactId { get; set; }
        public List<CustomerContactDto> Contacts { get; set; }
        /// <summary>
        /// Full record from the last successful GetCustomer call. It stays null until one succeeds,
        /// and several commands check it before opening pickers.
        /// </summary>
        private CustomerCpDto Customer { get; set; }

        public string SaleOrderNo
        {
            get => _saleOrderNo;
            set => SetProperty(ref _saleOrderNo, value);
        }

        public long SaleOrderId
        {
            get => _saleOrderId;
            set => SetProperty(ref _saleOrderId, value);
        }

        public bool IsSubsidiaryCustomer
        {
            get => _isSubsidiaryCustomer;
            set => SetProperty(ref _isSubsidiaryCustomer, value);
        }

        public bool IsCustomerSharing
        {
            get => _isCustomerSharing;
            set => SetProperty(ref _isCustomerSharing, value);
        }
        
        /// <summary>
        /// 接收客户时返回的结算客户id，要回传
        /// </summary>
        public long? SettleCustId { get; set; }

        #endregion

        #region command

        /// <summary>
        /// 选择负责人
        /// </summary>
        public ICommand SelectEmployeeCommand =>
            new Command(async () =>
            {
                // A subsidiary customer without a loaded record gets a prompt to pick the
                // distributor account. Every other missing-record case gets the generic
                // choose-customer prompt below.
                if (IsSubsidiaryCustomer && Customer is null)
                {
                    DialogService.Toast("请选择经销商户头");
                    return;
                }

                if (Customer is null)
                {
                    DialogService.Toast("请先选择客户");
                    return;
                }

                // The employee list comes from the loaded customer's employee relations, with the
                // current _empId preselected.
                await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(
                    new SelectEmployeeSingleViewModel(Customer.CustomerEmployeesRels, _empId)
                    {
                        SelectCallback = item =>
                        {
                            SetEmployee(item.EmpId, item.EmpName);
                        }
                    }, false));
            });

        /// <summary>
        /// 选择经销商分部
        /// </summary>
        public ICommand SelectDistributorBranchCommand =>
            new Command(async () =>
            {
                // The branch can change only when no sale order is linked and customer sharing is
                // enabled; otherwise the tap is silently ignored.
                if (SaleOrderId > 0 || !IsCustomerSharing)
                {
                    return;
                }

                if (_customerId is null or <= 0)
                {
                    DialogService.Toast("请先选择客户");
                    return;
                }

                var page = new BranchPickPage();
                // The picker is seeded with CompanyId, which GetCustomer sets from the customer
                // record.
                page.SetValue(CompanyId);
                page.Selected += async (object sender, DataPickResult args) =>
                {
                    CompanyBranchId = args.Id;
                    DistributorBranchName = args.Name;
                    // The distributor id is read from the picked item's Extends dictionary under
                    // the DistributorId key and converted to long.
                    DistributorId = Convert.ToInt64(args.Extends["DistributorId"]);

                    await NavigationHelper.PopPopupAsync();
                };
                await NavigationHelper.PushPopupAsync(page);
            });

        public override ICommand ChooseSaleTypeCommand =>
            new AsyncCommand(async () =>
            {
                // A linked sale order fixes the sale type, so the picker is not opened.
                if (SaleOrderId > 0)
                {
                    return;
                }

                _saleTypesViewModel.SelectCode = SaleType;
                await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_saleTypesViewModel, false));
            });

        public override ICommand ChooseBillTypeCommand => new AsyncCommand(async () =>
        {
            // Marks the current bill type in the reused picker before showing it.
            _billTypesViewModel.SelectCode = BillType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_billTypesViewModel, false));
        });

        public override ICommand ChooseDeliveryTypeCommand => new AsyncCommand(async () =>
        {
            _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_pickDeliveryTypesViewModel,
                false));
        });

        public ICommand ConfirmCommand =>
            new Command(async () =>
            {
                // Checks run in this order: customer, then delivery type, then contact and phone
                // together. The first failure shows an alert and stops.
                if (_customerId is null or <= 0)
                {
                    await DialogService.AlertAsync("请选择客户", "提示");
                    return;
                }

                if (string.IsNullOrEmpty(DeliveryType))
                {
                    await DialogService.AlertAsync("请选择交货方式", "提示");
                    return;
                }

                if (string.IsNullOrEmpty(PhoneNumber) || string.IsNullOrEmpty(Contact))
                {
                    await DialogService.AlertAsync("请填写联系方式", "提示");
                    return;
                }

                // Null strings become empty strings. PhoneNumber is passed as is because it was
                // checked non-empty above. CompanyBranchId feeds both CompanyBranchId and
                // BranchId.
                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.CP,
                    CustomerId = _customerId.Value,
                    Address = DeliveryAddress ?? "",
                    PickerOrderNo = SaleOrderNo,
                    PickOrderId = SaleOrderId,
                    DistributorId = DistributorId,
                    Contact = Contact ?? "",
                    Name = CustomerName ?? "",
                    BillType = BillType ?? "",
                    BillTypeName = BillTypeName ?? "",
                    CompanyId = CompanyId,
                    ContactId = ContactId,
                    DeliveryType = DeliveryType ?? "",
                    DeliveryTypeName = DeliveryTypeName ?? "",
                    PhoneNumber = PhoneNumber,
                    SaleType = SaleType ?? "",
                    SaleTypeName = SaleTypeName ?? "",
                    PurchaseDate = PurchaseDate,
                    CompanyBranchId = CompanyBranchId,
                    BranchId = CompanyBranchId, //经销商是有分部，CompanyBranchId包含了分部Id，也等于BranchId，
                    BranchName = DistributorBranchName ?? "",
                    IsSubsidiaryCustomer = IsSubsidiaryCustomer,
                    EmpId = _empId, //员工id
                    RefBillNo = RefBillNo ?? "",
                    BusinessLine = BusinessLineEnum.CP,
                    BussinessLineId = (int)BusinessLineEnum.CP,
                    SettleCustId = SettleCustId,
                    BillTypeSubName = BillTypeName,
                    ChannelTypeId = ChannelTypeId,
                    SedoBillId = PickSedoId,
                    SedoBillNo = ReturnBillNo,
                };
                // In create mode the draft is saved first and then loaded into the cart for this
                // customer, channel, distributor and the CP business line, so the next page starts
                // from the current lines.
                if (config.IsCreateMode)
                {
                    await BillDraftService.Current.UpdateSedoOrderDraftAsync(config);
                    await BillDraftService.Current.LoadSedoOrderToCartAsync(config.CustomerId, config.ChannelTypeId,
                        config.DistributorId, config.OrderType, BusinessLineEnum.CP);
                }

                // A linked sale order or picked return bill already supplies the items, so the
                // product list is skipped.
                if (SaleOrderId > 0 || PickSedoId > 0)
                {
                    await NavigationHelper.PushPageAsync(() => SubmitConfirmPage.WithConfig(IsLocal, config));
                    return;
                }

                // Bill type codes 113 and 114 and the two gift sale types open the product list in
                // MainGift mode; all other combinations open it in Main mode.
                if (BillType == "113" ||
                    BillType == "114" ||
                    SaleType == SaleTypeCodeEnum.SalesGifts ||
                    SaleType == SaleTypeCodeEnum.WelfareGifts)
                {
                    await NavigationHelper.PushPageAsync(() =>
                        new Views.Sales.ProductListPage(IsLocal, false, OrderItemType.MainGift, config), false);
                }
                else
                {
                    await NavigationHelper.PushPageAsync(() =>
                        new Views.Sales.ProductListPage(IsLocal, false, OrderItemType.Main, config), false);
                }
            });

        public ICommand ChooseContactCommand => new Command(() =>
        {
            if (_customerId is not null && _customerId.Value >= 1 && Contacts is not null)
            {
                var count = Contacts.Count;
            }
        });

        /// <summary>
        /// 选择客户
        /// </summary>
        public ICommand ChooseCustomerCommand => new Command(() =>
        {
            // Once a sale order is linked and a customer is set, the customer can't be changed
            // from here.
            if (SaleOrderId > 0 && _customerId is not null)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationHelper.PushPageAsync(
                    new CpSelectCustomerPage(IsLocal) { SelectedCallBack = SelectCustomerCallback });
            });
        });

        /// <summary>
        /// 选择单据
        /// </summary>
        public ICommand ChooseOrderCommand => new Command(() =>
        {
            // Only the subsidiary case is blocked. Otherwise _customerId, possibly null, is passed
            // to the order picker as is.
            if (IsSubsidiaryCustomer && Customer is null)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                // Return bill types restrict the picker to the ReturnCp sub type; other types pass
                // null for no sub-type filter.
                NavigationHelper.PushPage(() =>
                    new SelectOrderPage(IsLocal, SelectOrderCallback, _customerId, BusinessLineEnum.CP,
                        IsReturnBillType
                            ? new[] { SalesOrderBillTypeSubIdEnum.ReturnCp }
                            : null));
            });
        });

        public ICommand ChooseReturnSedoCommand => new AsyncCommand(() =>
        {
            if (IsSubsidiaryCustomer && Customer is null)
            {
                DialogService.Toast("请选择经销商户头");
                return Task.CompletedTask;
            }

            // Lists return bills of the base's PickReturnSedoBillTypeSubId for the current
            // customer and hands the choice to SelectSedoCallback.
            return NavigationHelper.PushPageAsync(() => SelectSedoPage.ReturnPickPage(_customerId,
                BusinessLineEnum.CP, new[] { PickReturnSedoBillTypeSubId }, SelectSedoCallback));
        });

        #endregion

        /// <summary>
        /// Changing the bill type unlinks any sale order by zeroing its id and clearing its number.
        /// </summary>
        protected override void OnBillType()
        {
            base.OnBillType();
            SaleOrderId = 0;
            SaleOrderNo = null;

            // The picker field is assigned in the constructor. If this runs before then, the field
            // is still null and the gift flag is skipped.
            if (_saleTypesViewModel is null)
            {
                return;
            }

            // Gift bill types restrict the sale type picker to gift choices.
            _saleTypesViewModel.FixGifts = IsGiftBillType;
        }

        private void SetEmployee(long? empId, string empName)
        {
            _empId = empId;
            EmpName = empName;
        }

        /// <summary>
        /// Starts loading on the main thread with setInfo left true, so a newly chosen customer
        /// also gets contact, phone and draft filled in.
        /// </summary>
        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {
            Device.BeginInvokeOnMainThread(() => { GetCustomer(customer.Id); });
        }


        /// <summary>
        /// 查找客户
        /// </summary>
        /// <param name="id"></param>
        public async void GetCustomer(long id, bool setInfo = true)
        {
            // Ids of zero or less are ignored. Callers can't await this async void method. Errors
            // are tracked and toasted and leave every field unchanged.
            if (id <= 0)
            {
                return;
            }

            CustomerCpDto response;
            try
            {
                response =
                    await _customerService.GetCpCustomerAsync(
                        id);
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast(e.GetPromptMessage());
                return;
            }

            // A null result is reported and also leaves the state unchanged.
            if (response is null)
            {
                DialogService.Toast("获取客户信息失败");
                return;
            }

            Customer = response;
            CustomerName = Customer.Name;
            Contacts = Customer.CustomerContacts;
            DistributorId = Customer.DistributorId;
            CompanyId = Customer.CompanyId;
            CompanyBranchId = Customer.BranchId;
            // Awaited here, so SettleCustId and the fields after it are set only after the branch
            // lookup finishes.
            DistributorBranchName =
                await GetBranchNameAsync(Customer.BranchId, Customer.BranchName); //根据id找不到值将使用名称做为默认值
            SettleCustId = Customer.SettleCustId;
            ChannelTypeId = Customer.CustChannelTypeId;
            // The sale type is defaulted only when no sale order is linked. The credit sale type
            // is used when non-empty, SellNow otherwise, and its name is then looked up.
            if (SaleOrderId == 0)
            {
                SaleType = Check.Ensure<string>(Customer.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v),
                    SaleTypeCodeEnum.SellNow);
                SaleTypeName = await LovHelper.Instance.GetLovNamAsync(SaleType);
            }

            ContactId = Customer.DeliveryAddressId;
            DeliveryAddress = Customer.DeliveryAddress;
            // The previous id is captured before it is overwritten, so a draft loads only when the
            // customer really changes. For example, choosing 42 after null loads the draft;
            // choosing 42 again does not.
            var previousCustomerId = _customerId;
            _customerId = id;
            // With setInfo false, the caller's contact and phone (from a draft or linked bill) are
            // kept and no draft is loaded. This also stops GetOrderDraftAsync from triggering
            // itself again.
            if (!setInfo)
            {
                return;
            }

            Contact = Customer.DeliveryContactor;
            PhoneNumber = Customer.DeliveryTelephone;

            if (id != previousCustomerId)
            {
                GetOrderDraftAsync(id);
            }
        }

        /// <summary>
        /// Fills the form from a saved draft for this customer, distributor and the CP line. A
        /// missing draft, a non-positive id or an empty customer name leaves the form untouched.
        /// </summary>
        private async void GetOrderDraftAsync(long customerId)
        {
            var response = await BillDraftService.Current.GetSedoOrderDraftAsync(customerId, null,
                DistributorId, (long)BusinessLineEnum.CP, OrderTypeEnum.CP);
            if (response is null || response.Id <= 0 || string.IsNullOrEmpty(response.CustName))
            {
                return;
            }

            // The address id is taken only when positive; otherwise the customer's value stays.
            if (response.AddressId > 0)
            {
                ContactId = response.AddressId;
            }

            DeliveryAddress = response.DeliverAddr;
            DeliveryType = response.DelId;
            DeliveryTypeName = response.DeliverName;
            // The draft stores a bill type sub id, which is mapped to its code through the CP list
            // of values.
            var billTypeName =
                await LovHelper.Instance.FindById(OrderTypeEnum.CP, response.BillTypeSubId)
                    .ContinueWith(task => task.Result.Code);
            BillType = billTypeName;
            BillTypeName = response.BillTypeSubName;

            SaleType = response.SaleTypeId;
            SaleTypeName = await LovHelper.Instance.GetLovNamAsync(SaleType);

            SettleCustId = response.SettleCustId;

            //联系人和电话
            if (!string.IsNullOrEmpty(response.DeliverContact))
            {
                // The stored contact string is split into name and phone by DeliveryContactHelper.
                var (contact, tel) = DeliveryContactHelper.Split(response.DeliverContact);
                Contact = contact;
                PhoneNumber = tel;
            }

            // If the draft belongs to another customer id, that customer is reloaded without
            // overwriting the draft's contact and phone.
            if (_customerId != response.CustId)
            {
                GetCustomer(response.CustId, false);
            }
        }

        /// <summary>
        /// 关联其他客户订单
        /// </summary>
        /// <param name="saleOrder"></param>
        private async void SelectOrderCallback(SaleOrderItemViewModel saleOrder)
        {
            //不允许出现重复的商品，移动端是根据商品标识不是明细标识，所以会导致出错
            if (saleOrder.Details.GroupBy(detail => new
                { detail.ProdId, detail.UnitId, detail.ItemTypeId }).Select(g => new
                {
                    ProdId = g.Key.ProdId,
                    ItemType = g.Key.ItemTypeId,
                    UnitId = g.Key.UnitId,
                    Count = g.Count()
                }).Any(t => t.Count > 1))
            {
                // Any product, unit and item type combination that appears twice rejects the order
                // before any field is touched. For example, two details with ProdId 7, UnitId 1
                // and ItemTypeId 1 form a group with count 2.
                DialogService.Toast($"单据中的产品重复，不能在移动端操作");
                return;
            }

            SaleOrderId = saleOrder.Id;
            SaleOrderNo = saleOrder.BillNo;

            DeliveryAddress = saleOrder.DeliverAddr;

            SaleType = saleOrder.SaleTypeId;
            SaleTypeName = saleOrder.SaleTypeName;

            // The sub id is resolved against the Sales order type list here, not the CP list used
            // for drafts.
            var billTypeName = await LovHelper.Instance.FindById(OrderTypeEnum.Sales, saleOrder.BillTypeSubId)
                .ContinueWith(task => task.Result.Code);
            BillType = billTypeName;
            BillTypeName = saleOrder.BillTypeSubName;

            DeliveryType = saleOrder.DelId;
            DeliveryTypeName = saleOrder.DeliverName;
            // _customerId is set before GetCustomer runs, so no draft load is triggered. With
            // setInfo false, the order's contact and phone stay in place.
            _customerId = saleOrder.CustId;
            var (contact, tel) = DeliveryContactHelper.Split(saleOrder.DeliverContact);
            PhoneNumber = tel;
            Contact = contact;

            GetCustomer(saleOrder.CustId, false);
        }

        /// <summary>
        /// 选择退货单
        /// </summary>
        /// <param name="sedoItem"></param>
        private async void SelectSedoCallback(SedoOrderItemDto sedoItem)
        {
            try
            {
                // The full return bill is fetched remotely. Failures in the fetch or in the steps
                // below end in the catch, which toasts a message.
                var saleOrder = await _sedoOrderService.GetFromRemoteAsync(sedoItem.Id);
                //不允许出现重复的商品，移动端是根据商品标识不是明细标识，所以会导致出错
                if (saleOrder.SeDoDetls.GroupBy(detail => new
                    { detail.ProdId, detail.UnitId, detail.ItemTypeId }).Select(g => new
                    {
                        ProdId = g.Key.ProdId,
                        ItemType = g.Key.ItemTypeId,
                        UnitId = g.Key.UnitId,
                        Count = g.Count()
                    }).Any(t => t.Count > 1))
                {
                    DialogService.Toast($"单据中的产品重复，不能在移动端操作");
                    return;
                }

                // Setting PickSedoId makes ConfirmCommand go straight to submit confirmation.
                // Unlike a linked sale order, the bill type is left unchanged here.
                PickSedoId = saleOrder.Id;
                ReturnBillNo = saleOrder.BillNo;
                DeliveryAddress = saleOrder.DeliverAddr;

                SaleType = saleOrder.SaleTypeId;
                SaleTypeName = saleOrder.SaleTypeName;

                DeliveryType = saleOrder.DelId;
                DeliveryTypeName = saleOrder.DeliverName;
                _customerId = saleOrder.CustId;
                var (contact, tel) = DeliveryContactHelper.Split(saleOrder.DeliverContact);
                PhoneNumber = tel;
                Contact = contact;

                GetCustomer(saleOrder.CustId, false);
            }
            catch (Exception e)
            {
                // The base turns the exception into a user-facing message.
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// 根据id获取经销商分部名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="defaultValue">获取不到默认值</param>
        /// <returns></returns>
        private async Task<string> GetBranchNameAsync(long id, string defaultValue)
        {
            try
            {
                // The whole branch list is fetched and searched by id. A null list, no match or
                // any exception returns defaultValue.
                var branchList = await _customerService.GetCompBranchListAsync();
                return branchList?.FirstOrDefault(t => t.Id == id)?.Name ?? defaultValue;
            }
            catch (Exception e)
            {
                e.Track();
                return defaultValue;
            }
        }

        private async void GetIsEnableCustomerShare()
        {
            try
            {
                // Requests the IsEnableCustomerShare parameter for the company stored in
                // preferences.
                var request = new SysParamQueryCondition
                {
                    CompanyId = PreferenceService.CompanyId,
                    KeyNames = new() { "IsEnableCustomerShare" }
                };

                var resp =
                    await _baseDataService.GetSystemParametersCustomerSharingAsync(
                        request);
                if (resp is not null && resp.Count > 0)
                {
                    // Only the first entry is read, and any value other than "0" enables sharing.
                    // An empty reply or an error leaves the flag as it was.
                    IsCustomerSharing = resp[0].KeyValue != "0";
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }
    }
}

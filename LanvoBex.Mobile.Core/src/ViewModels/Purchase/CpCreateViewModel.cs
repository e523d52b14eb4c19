/*
 * Drives the screen where a Cp order is started: the user picks a customer, an account branch, a
 * contact, and delivery, bill and sale types, then confirms to move on to the product list.
 * Customer data comes from the customer service. When the customer changes, a saved sale-order
 * draft for that customer is fetched and overlays the delivery, bill, sale and contact fields.
 * Three single-select view models are built in the constructor and write choices back through
 * callbacks, while a PropertyChanged hook keeps the sale-type chooser tied to the current bill
 * type. The loaders are async void, so their results land after the constructor or callback has
 * returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class CpCreateViewModel : CreateViewModel
    {
        private string _deliveryAddress;

        private string _phoneNumber;

        private string _contact;

        private string _customerName;

        private bool _isSubsidiaryCustomer;

        private bool _isCpTerminalCustomer;

        private bool _isCustomerSharing;

        private long? _subsidiaryCustomerId;

        /// <summary>
        /// Employee id sent with the order as BillConfig.EmpId and passed to the draft update; it
        /// is only assigned by SetEmployee.
        /// </summary>
        private long? _empId;

        private string _empName;

        /// <summary>
        /// Created once in the constructor and reused by every open of the delivery chooser, so its
        /// callbacks and fetched list persist between opens.
        /// </summary>
        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;

        private readonly BillTypesViewModel _billTypesViewModel;

        private readonly SaleTypesViewModel _saleTypesViewModel;

        /// <summary>
        /// Creation settings from the caller; the constructor reads CustomerType and CustomerId
        /// from it.
        /// </summary>
        private CreatOrderConfig _config;

        public bool IsSubsidiaryCustomer
        {
            get
            {
                return _isSubsidiaryCustomer;
            }
            set
            {
                SetProperty(ref _isSubsidiaryCustomer, value, nameof(IsSubsidiaryCustomer));
            }
        }

        public string EmpName
        {
            get
            {
                return _empName;
            }
            set
            {
                SetProperty(ref _empName, value, nameof(EmpName));
            }
        }

        public bool IsCustomerSharing
        {
            get
            {
                return _isCustomerSharing;
            }
            set
            {
                SetProperty(ref _isCustomerSharing, value, nameof(IsCustomerSharing));
            }
        }

        public string DeliveryAddress
        {
            get
            {
                return _deliveryAddress;
            }
            set
            {
                SetProperty(ref _deliveryAddress, value, nameof(DeliveryAddress));
            }
        }

        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                SetProperty(ref _phoneNumber, value, nameof(PhoneNumber));
            }
        }

        public string Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                SetProperty(ref _contact, value, nameof(Contact));
            }
        }

        public string CustomerName
        {
            get
            {
                return _customerName;
            }
            set
            {
                SetProperty(ref _customerName, value, nameof(CustomerName));
            }
        }

        public bool IsCpTerminalCustomer
        {
            get
            {
                return _isCpTerminalCustomer;
            }
            set
            {
                SetProperty(ref _isCpTerminalCustomer, value, nameof(IsCpTerminalCustomer));
            }
        }

        /// <summary>
        /// Address or contact id sent with the order. It is set by the contact picker, by the
        /// customer's DeliveryAddressId, or by a draft's AddressId when that is positive.
        /// </summary>
        public long ContactId { get; set; }

        /// <summary>
        /// Source for the contact picker; ChooseContactCommand ignores the tap while this is null
        /// or empty.
        /// </summary>
        public List<Custcontact> Contacts { get; set; }

        private CustomerCpDto Customer { get; set; }

        /// <summary>
        /// Zero means no customer is chosen yet; ConfirmCommand requires at least 1. GetCustomer
        /// compares the old value with the new id to decide whether a draft must be fetched.
        /// </summary>
        public long CustomerId { get; set; }

        public long Id { get; set; }

        public long? SettleCustId { get; set; }

        public ICommand SelectEmployeeCommand
        {
            get
            {
                return new Command(delegate()
                {
                });
            }
        }

        public ICommand SelectDistributorBranchCommand
        {
            get
            {
                return new Command(async delegate()
                {
                    // The branch popup is seeded with CompanyId. On selection, the branch id,
                    // display name and distributor are copied from the result before the popup
                    // closes.
                    BranchPickPage branchPickPage = new BranchPickPage();
                    branchPickPage.SetValue(CompanyId);
                    branchPickPage.Selected += async delegate(object sender, DataPickResult args)
                    {
                        CompanyBranchId = args.Id;
                        DistributorBranchName = args.Name;
                        // The distributor id travels in the result's Extends bag under the
                        // "DistributorId" key and is converted to long here.
                        DistributorId = Convert.ToInt64(args.Extends["DistributorId"]);
                        await NavigationHelper.PopPopupAsync();
                    };
                    await NavigationHelper.PushPopupAsync(branchPickPage);
                });
            }
        }

        public override ICommand ChooseSaleTypeCommand
        {
            get
            {
                return new AsyncCommand(async delegate
                {
                    // The chooser instance is reused, so its SelectCode is refreshed from the
                    // current SaleType on every open; the constructor's SelectCallback writes the
                    // pick back.
                    _saleTypesViewModel.SelectCode = SaleType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_saleTypesViewModel, false));
                });
            }
        }

        public override ICommand ChooseBillTypeCommand
        {
            get
            {
                return new AsyncCommand(async delegate
                {
                    _billTypesViewModel.SelectCode = BillType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_billTypesViewModel, false));
                });
            }
        }

        public override ICommand ChooseDeliveryTypeCommand
        {
            get
            {
                return new AsyncCommand(async delegate
                {
                    _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_pickDeliveryTypesViewModel, false));
                });
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return new Command(async delegate()
                {
                    // Checks run in this order and stop at the first failure with a single alert:
                    // branch name, customer, delivery type, then phone and contact together.
                    // Either of the last two being empty triggers the same alert.
                    if (string.IsNullOrEmpty(DistributorBranchName))
                    {
                        await DialogService.AlertAsync("请选择户头", "提示", null, default(CancellationToken?));
                    }
                    else if (CustomerId < 1)
                    {
                        await DialogService.AlertAsync("请选择客户", "提示", null, default(CancellationToken?));
                    }
                    else if (string.IsNullOrEmpty(DeliveryType))
                    {
                        await DialogService.AlertAsync("请选择交货方式", "提示", null, default(CancellationToken?));
                    }
                    else if (string.IsNullOrEmpty(PhoneNumber) || string.IsNullOrEmpty(Contact))
                    {
                        await DialogService.AlertAsync("请填写联系方式", "提示", null, default(CancellationToken?));
                    }
                    else
                    {
                        // Copies the form state into the config handed to the product list.
                        // IsSubsidiaryCustomer is fixed to false, and the business line is set
                        // both as the enum and as its long value.
                        BillConfig billConfig = new BillConfig();
                        billConfig.OrderType = OrderTypeEnum.Cp;
                        billConfig.CustomerId = CustomerId;
                        billConfig.DistributorId = DistributorId;
                        billConfig.Address = DeliveryAddress;
                        billConfig.Contact = Contact;
                        billConfig.Name = CustomerName;
                        billConfig.BillType = BillType;
                        billConfig.BillTypeName = BillTypeName;
                        billConfig.BillTypeSubName = BillTypeName;
                        billConfig.CompanyId = CompanyId;
                        billConfig.ContactId = ContactId;
                        billConfig.DeliveryType = DeliveryType;
                        billConfig.DeliveryTypeName = DeliveryTypeName;
                        billConfig.PhoneNumber = PhoneNumber;
                        billConfig.SaleType = SaleType;
                        billConfig.SaleTypeName = SaleTypeName;
                        billConfig.PurchaseDate = PurchaseDate;
                        billConfig.CompanyBranchId = CompanyBranchId;
                        billConfig.BranchId = CompanyBranchId;
                        billConfig.CustContact = Contacts;
                        billConfig.IsSubsidiaryCustomer = false;
                        billConfig.EmpId = _empId;
                        billConfig.BusinessLine = BusinessLineEnum.Cp;
                        billConfig.BussinessLineId = (long)BusinessLineEnum.Cp;
                        billConfig.BranchName = DistributorBranchName;
                        billConfig.SettleCustId = SettleCustId;
                        billConfig.ChannelTypeId = ChannelTypeId;
                        var config = billConfig;
                        // Only in create mode is the draft saved first and then loaded into the
                        // cart for this customer, channel and distributor, before the product list
                        // opens.
                        if (config.IsCreateMode)
                        {
                            await BillDraftService.Current.UpdateSaleOrderDraftAsync(config, config.DistributorId, config.EmpId);
                            await BillDraftService.Current.LoadSaleOrderToCartAsync(config.CustomerId, config.ChannelTypeId, DistributorId, BusinessLineEnum.Cp);
                        }
                        // The item type is KA when the bill type is "113" or "114", or when the
                        // sale type is a sales or welfare gift; otherwise it is UA. For example,
                        // bill "113" with SellNow gives KA, while any other bill type with SellNow
                        // gives UA.
                        if (BillType == "113" || BillType == "114" || SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts)
                        {
                            await NavigationHelper.PushPageAsync(() => new ProductListPage(IsLocal, config.CustomerId, DistributorId, CompanyBranchId, false, LanvoBex.Mobile.Data.Models.Sedo.OrderItemType.KA, null, config));
                        }
                        else
                        {
                            await NavigationHelper.PushPageAsync(() => new ProductListPage(IsLocal, config.CustomerId, DistributorId, CompanyBranchId, false, LanvoBex.Mobile.Data.Models.Sedo.OrderItemType.UA, null, config));
                        }
                    }
                });
            }
        }

        public ICommand ChooseContactCommand
        {
            get
            {
                return new Command(delegate()
                {
                    // The picker only opens for a chosen customer with at least one contact;
                    // otherwise the tap does nothing.
                    if (CustomerId >= 1 && Contacts != null && Contacts.Count >= 1)
                    {
                        Device.BeginInvokeOnMainThread(async delegate
                        {
                            CustomerContactPickPage customerContactPickPage = new CustomerContactPickPage(Contacts);
                            customerContactPickPage.CustomerContactSelected += async delegate(long id, string address, string name, string phoneNumber)
                            {
                                // ContactId and DeliveryAddress are always overwritten, even with
                                // null, but a null name or phone keeps the value already on
                                // screen.
                                ContactId = id;
                                DeliveryAddress = address;
                                Contact = name ?? Contact;
                                PhoneNumber = phoneNumber ?? PhoneNumber;
                                await NavigationHelper.PopPopupAsync();
                            };
                            await NavigationHelper.PushPopupAsync(customerContactPickPage);
                        });
                    }
                });
            }
        }

        public ICommand ChooseCustomerCommand
        {
            get
            {
                return new Command(delegate()
                {
                    // The page push is marshalled to the main thread; the chosen customer returns
                    // through SelectCustomerCallback.
                    Device.BeginInvokeOnMainThread(async delegate
                    {
                        await NavigationHelper.PushPageAsync(new CpSelectCustomerPage(IsLocal)
                        {
                            SelectedCallBack = SelectCustomerCallback
                        });
                    });
                });
            }
        }

        public CpCreateViewModel(bool isLocal, CreatOrderConfig config)
            : base(isLocal)
        {
            // At this point the current delivery type is still whatever the base constructor left,
            // because "DG" is only assigned further down.
            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel(base.DeliveryType)
            {
                SelectCallback = delegate(DeliveryTypeDto result)
                {
                    base.DeliveryType = result.Code;
                    base.DeliveryTypeName = result.Name;
                }
            };
            // When the delivery-type list has been fetched, the first entry becomes the default,
            // but only if no delivery type is set by then.
            _pickDeliveryTypesViewModel.DeliveryTypesFetched = delegate
            {
                Device.BeginInvokeOnMainThread(delegate
                {
                    if (string.IsNullOrEmpty(base.DeliveryType))
                    {
                        DeliveryTypeDto deliveryTypeDto = _pickDeliveryTypesViewModel.GetSelectItem(0);
                        base.DeliveryType = deliveryTypeDto.Code;
                        base.DeliveryTypeName = deliveryTypeDto.Name;
                    }
                });
            };
            _billTypesViewModel = new BillTypesViewModel(OrderTypeEnum.Cp)
            {
                SelectCallback = delegate(BillTypeDto result)
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;
                    // For bill types "113" and "114", only the gift sale types may remain; any
                    // other sale type has its code and name cleared. For example, SellNow becomes
                    // "" with an empty name.
                    if (BillType == "113" || BillType == "114")
                    {
                        // The name must be handled before the code, because this condition reads
                        // SaleType, which the next line may clear.
                        SaleTypeName = ((SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts) ? SaleTypeName : "");
                        SaleType = ((SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts) ? SaleType : "");
                    }
                }
            };
            _saleTypesViewModel = new SaleTypesViewModel
            {
                SelectCallback = delegate(SaleTypeDto result)
                {
                    SaleType = result.Code;
                    SaleTypeName = result.Name;
                }
            };
            // Keeps the sale-type chooser filtered by the bill type. It relies on the base
            // SetProperty raising the literal name "BillType".
            PropertyChanged += delegate(object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == "BillType")
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };
            _config = config;
            // The default delivery type is set before any loading, so a draft or the fetched-list
            // callback only changes it afterwards.
            DeliveryType = "DG";
            DeliveryTypeName = "送货";
            // Fire-and-forget; IsCustomerSharing may update after construction finishes.
            QuerySystemParamter();
            IsCpTerminalCustomer = _config.CustomerType == BusinessCustomerType.CpTerminal;
            // A preset customer is loaded with full info. That in turn fetches the customer's
            // draft if the id differs from the current CustomerId, which starts at zero.
            if (_config.CustomerId.HasValue)
            {
                long? customerId = _config.CustomerId;
                GetCustomer(customerId.Value);
            }
            // With no preset customer, the draft stored under customer 0 is fetched; if it names a
            // real customer, that customer is then loaded.
            if (!_config.CustomerId.HasValue || _config.CustomerId == 0L)
            {
                GetSaleOrderDraftAsync(0L);
            }
        }

        private void SetEmployee(long? empId, string empName)
        {
            _empId = empId;
            EmpName = empName;
        }

        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {
            // The full customer is loaded on the main thread with setInfo true, so the customer's
            // defaults replace the current form values.
            Device.BeginInvokeOnMainThread(delegate
            {
                GetCustomer(customer.Id);
            });
        }

        /// <summary>
        /// Callers cannot await this. A failed fetch is tracked and ends silently, leaving the form
        /// as it was.
        /// </summary>
        private async void GetSaleOrderDraftAsync(long customerId)
        {
            LanvoBex.Mobile.Data.Models.SaleOrder.SaleOrderEditRetDto response;
            try
            {
                response = await BillDraftService.Current.GetSaleOrderDraftInfoAsync(customerId, null, DistributorId, (long)BusinessLineEnum.Cp);
            }
            catch (Exception e)
            {
                e.Track();
                return;
            }
            // A draft is applied only when it has a positive customer id, a positive draft id and
            // a non-empty customer name; anything else is ignored.
            if (response != null && response.CustId > 0 && response.Id > 0 && !string.IsNullOrEmpty(response.CustName))
            {
                if (response.AddressId > 0)
                {
                    ContactId = response.AddressId;
                }
                DeliveryAddress = response.DeliverAddr;
                // A draft without a delivery id falls back to "DG", while its delivery name is
                // taken as stored.
                DeliveryType = (response.DelId ?? "DG");
                DeliveryTypeName = response.DeliverName;
                // The draft stores the bill sub-type id, so the code is looked up by id; a lookup
                // that finds nothing yields a null BillType.
                string billType = await LovHelper.Instance.FindById(OrderTypeEnum.Cp, response.BillTypeSubId).ContinueWith((Task<BillTypeDto> task) => task.Result?.Code);
                BillType = billType;
                BillTypeName = response.BillTypeSubName;
                SaleType = response.SaleTypeId;
                SaleTypeName = response.SaleTypeName;
                SettleCustId = response.SettleCustId;
                if (!string.IsNullOrEmpty(response.DeliverContact))
                {
                    // The stored delivery contact is one string that the helper splits into the
                    // contact person and the phone number.
                    var (contactor, phone) = DeliveryContactHelper.Split(response.DeliverContact);
                    Contact = contactor;
                    PhoneNumber = phone;
                }
                // A draft for another customer loads that customer with setInfo false. This
                // updates the name, company, branch, distributor and channel without overwriting
                // the draft's fields, and without fetching the draft again. For example, the draft
                // for customer 0 pointing at customer 42 sets CustomerId to 42 once.
                if (CustomerId != response.CustId)
                {
                    GetCustomer(response.CustId, false);
                }
            }
        }

        /// <summary>
        /// setInfo true also resets the sale type and contact fields from the customer and fetches
        /// that customer's draft. setInfo false only refreshes the customer identity and account
        /// fields.
        /// </summary>
        private async void GetCustomer(long id, bool setInfo = true)
        {
            CustomerCpDto customer;
            try
            {
                customer = (await _customerService.GetCpCustomerAsync(id));
            }
            catch (Exception e)
            {
                e.Track();
                // A service error and a null customer end the same way: a toast, with the previous
                // customer state kept.
                DialogService.Toast("获取客户信息失败", ToastPosition.Top);
                return;
            }

            if (customer == null)
            {
                DialogService.Toast("获取客户信息失败", ToastPosition.Top);
                return;
            }

            Customer = customer;
            CustomerName = ((CustomerBaseInfo)customer).Name;
            if (setInfo)
            {
                // SellNow is the fallback passed in for when the customer's credit sale type is
                // missing or empty; the display name is then looked up for whichever code results.
                SaleType = Check.Ensure(((CustomerCpCreateDto)Customer).CustomerCredit?.SaleType, (string v) => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow);
                SaleTypeName = await LovHelper.Instance.GetLovNamAsync(SaleType);
            }
            CompanyId = Customer.CompanyId;
            // The distributor becomes 0 when the customer carries no DistributorId.
            DistributorId = Customer?.DistributorId ?? 0;
            CompanyBranchId = ((CustomerCpCreateDto)Customer).BranchId;
            DistributorBranchName = Customer.BranchName;
            ChannelTypeId = ((CustomerCpCreateDto)Customer).CustChannelTypeId;
            // The previous id is captured before it is overwritten, so selecting the same customer
            // again does not refetch the draft and replace the edited fields.
            long previousCustomerId = CustomerId;
            CustomerId = id;
            if (setInfo)
            {
                ContactId = Customer.DeliveryAddressId;
                Contact = ((CustomerCpCreateDto)Customer).DeliveryContactor;
                PhoneNumber = ((CustomerCpCreateDto)Customer).DeliveryTelephone;
                DeliveryAddress = ((CustomerCpCreateDto)Customer).DeliveryAddress;
                // The settlement customer is read through the update DTO type, while the other
                // delivery fields come through the create DTO type.
                SettleCustId = ((CustomerCpUpdateDto)Customer).SettleCustId;
                if (previousCustomerId != id)
                {
                    GetSaleOrderDraftAsync(id);
                }
            }
        }

        /// <summary>
        /// Asks for the "IsEnableCustomerShare" parameter of the current company. Only the first
        /// returned row is used: any value other than "0" turns sharing on. For example, "1" gives
        /// true and "0" gives false. With no rows or an exception, IsCustomerSharing keeps its
        /// current value.
        /// </summary>
        private async void QuerySystemParamter()
        {
            try
            {
                SysParamQueryCondition sysParamQueryCondition = new SysParamQueryCondition();
                sysParamQueryCondition.CompanyId = PreferenceService.CompanyId;
                sysParamQueryCondition.KeyNames = new List<string> { "IsEnableCustomerShare" };
                List<SystemRetDto> systemRetDtos = await _baseDataService.GetSystemParametersCustomerSharingAsync(sysParamQueryCondition);
                if (systemRetDtos != null && systemRetDtos.Count > 0)
                {
                    IsCustomerSharing = ((systemRetDtos[0].KeyValue != "0") ? true : false);
                }
            }
            catch
            {
            }
        }
    }
}

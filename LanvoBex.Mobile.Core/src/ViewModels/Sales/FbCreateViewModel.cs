/*
 * Drives the screen that gathers the header of an FB sedo bill (customer, contact, delivery, bill
 * and sale types, and an optional source sales order or return sedo) before moving on to the
 * product list or the submit page. Three picker view models write their choices back through
 * callbacks. Setting CustomerId is the hub: it loads the customer detail and any saved draft, and
 * both fill many header fields asynchronously. The order and sedo callbacks set their ids before
 * CustomerId, so the later customer load sees a picked source and keeps that source's sale type
 * and contact. ConfirmCommand validates the fields, saves and loads the draft into the cart, then
 * navigates.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Shared.Customer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Page = LanvoBex.Mobile.Core.Views.Sales.ProductListPage;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Core.ViewModels.Base;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Core.Services;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Sales
{
    //fb配货
    public class FbCreateViewModel : BaseCreateSedoViewModel
    {
        private string _deliveryAddress;
        private string _phoneNumber;
        private string _contact;
        private string _customerName;
        private string _saleOrderNo;
        private long _saleOrderId;
        private bool _isSubsidiaryCustomer;

        /// <summary>
        /// Employee id chosen for the bill; only SetEmployee writes it, and it is passed as EmpId
        /// in the bill config and as the preselection in the employee picker.
        /// </summary>
        private long? _empId;
        private string _empName;

        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;
        private readonly BillTypesViewModel _billTypesViewModel;
        private readonly SaleTypesViewModel _saleTypesViewModel;
        /// <summary>
        /// Backing field for CustomerId; GetOrderDraftAsync writes it directly so that the setter's
        /// reload does not run again.
        /// </summary>
        private long? _customerId;


        /// <summary>
        /// In subsidiary mode the customer id is kept as SubsidiaryCustomerId and the constructor
        /// returns early, so no DG default is set, CustomerId stays unset and the BillType listener
        /// is not attached.
        /// </summary>
        public FbCreateViewModel(bool isLocal, long? customerId = null, bool isSubsidiaryCustomer = false) : base(isLocal)
        {
            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel(DeliveryType)
            {
                SelectCallback = result =>
                {
                    DeliveryType = result.Code;
                    DeliveryTypeName = result.Name;
                },
            };

            // Runs once delivery types are loaded and, on the UI thread, selects the first type
            // only when none is set; outside subsidiary mode the DG default is already set by
            // then, so nothing changes.
            _pickDeliveryTypesViewModel.DeliveryTypesFetched = () =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (string.IsNullOrEmpty(DeliveryType))
                    {
                        var deliveryTypeFirst = _pickDeliveryTypesViewModel.GetSelectItem(0);
                        DeliveryType = deliveryTypeFirst.Code;
                        DeliveryTypeName = deliveryTypeFirst.Name;
                    }
                });
            };

            _billTypesViewModel = new BillTypesViewModel(OrderTypeEnum.FB)
            {
                SelectCallback = result =>
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;

                    // For bill types 113 and 114 the sale type is kept only if it is SalesGifts or
                    // WelfareGifts; otherwise both code and name are cleared. The name is computed
                    // first because it reads SaleType, and clearing SaleType first would always
                    // blank the name.
                    if (BillType == "113" || BillType == "114")
                    {
                        SaleTypeName = SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts
                            ? SaleTypeName
                            : "";
                        SaleType = SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts
                            ? SaleType
                            : "";
                    }
                }
            };

            _saleTypesViewModel = new SaleTypesViewModel
            {
                SelectCallback = result =>
                {
                    SaleType = result.Code;
                    SaleTypeName = result.Name;
                }
            };

            IsCpTerminalCustomer = false;
            IsSubsidiaryCustomer = isSubsidiaryCustomer;
            if (isSubsidiaryCustomer)
            {
                SubsidiaryCustomerId = customerId ?? 0;
                return;
            }

            DeliveryType = "DG";
            DeliveryTypeName = "送货";
            CustomerId = customerId ?? 0;

            // Keeps the sale type picker's BillCode in step with every later BillType change,
            // including those made by the draft or order loaders.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(BillType))
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };
        }

        /// <summary>
        /// Customer id given to the constructor in subsidiary mode (0 when null); used to list that
        /// customer's distributor branches.
        /// </summary>
        private long? SubsidiaryCustomerId { get; }

        /// <summary>
        /// Setting a new id loads the customer detail (only when above 0) and always looks up a
        /// saved draft, passing 0 for null. Assigning the same non-null id again returns without
        /// reloading. Assigning null while the field is null still runs the draft lookup with 0.
        /// </summary>
        private long? CustomerId
        {
            get => _customerId;
            set
            {
                if (_customerId.HasValue)
                {
                    if (_customerId == value)
                    {
                        return;
                    }
                }
                _customerId = value;
                if (IsCustomerIdValid)
                {
                    GetCustomer(value!.Value);
                }

                GetOrderDraftAsync(value ?? 0);
            }
        }

        /// <summary>
        /// True only for a non-null id above 0, so both null and 0 mean that no customer is chosen.
        /// </summary>
        private bool IsCustomerIdValid => CustomerId is > 0;


        /// <summary>
        /// A sales order counts as picked when SaleOrderId is above 0; OnBillType resets it to 0.
        /// </summary>
        private bool IsPickFromOrder => SaleOrderId > 0;

        public string EmpName
        {
            get => _empName;
            set => SetProperty(ref _empName, value);
        }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliveryAddress
        {
            get => _deliveryAddress;
            set => SetProperty(ref _deliveryAddress, value);
        }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact
        {
            get => _contact;
            set => SetProperty(ref _contact, value);
        }

        /// <summary>
        /// 客户的名称
        /// </summary>
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        /// <summary>
        /// 联系人Id
        /// </summary>
        public long ContactId { get; set; }

        /// <summary>
        /// 客户联系人集合
        /// </summary>
        public List<Custcontact> Contacts { get; set; }


        /// <summary>
        /// Detail of the selected customer, set only by GetCustomer after a successful fetch; the
        /// employee picker needs it to be non-null.
        /// </summary>
        private CustomerDetailDto Customer { get; set; }


        //选中销售单号
        public string SaleOrderNo
        {
            get => _saleOrderNo;
            set => SetProperty(ref _saleOrderNo, value);
        }

        /// <summary>
        /// 订单id
        /// </summary>
        public long SaleOrderId
        {
            get => _saleOrderId;
            set => SetProperty(ref _saleOrderId, value);
        }


        /// <summary>
        /// 是否下级客户
        /// </summary>
        public bool IsSubsidiaryCustomer
        {
            get => _isSubsidiaryCustomer;
            set => SetProperty(ref _isSubsidiaryCustomer, value);
        }


        /// <summary>
        /// Always false here; the constructor sets it and nothing else in this class reads or
        /// changes it.
        /// </summary>
        public bool IsCpTerminalCustomer { get; set; }

        //选择业管员
        public ICommand SelectEmployeeCommand => new Command(async () =>
        {
            // In subsidiary mode a distributor branch must be picked first, because that choice is
            // what sets CustomerId.
            if (IsSubsidiaryCustomer && !IsCustomerIdValid)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }

            if (Customer == null)
            {
                DialogService.Toast("请选择客户");
                return;
            }

            // Lists the employees linked to the loaded customer, with the current _empId
            // preselected.
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(
                new SelectEmployeeSingleViewModel(Customer.CustomerEmployeesRel, _empId)
                {
                    SelectCallback = item =>
                    {
                        SetEmployee(item.EmpId, item.EmpName);
                    },
                }, false));
        });

        //选择分公司
        public ICommand SelectDistributorBranchCommand => new Command(async () =>
        {
            // The branch cannot change once a sales order is picked, and the branch picker only
            // exists in subsidiary mode.
            if (IsPickFromOrder)
                return;
            if (!IsSubsidiaryCustomer)
                return;

            // SubsidiaryCustomerId is non-null here because the subsidiary branch of the
            // constructor always assigns it. In the callback CustomerId is set last, so the
            // customer and draft loads it starts see the branch and company already set.
            var viewModel = new SelectSubsidiaryCustomerDistributorBranchViewModel(SubsidiaryCustomerId.Value,
                CompanyBranchId)
            {
                SelectTitle = Resource.TextSelectDistributorBranch,
                SelectCallback = result =>
                {
                    CompanyBranchId = result.BranchId;
                    CustomerName = result.CustName;
                    DistributorBranchName = result.BranchName;
                    CompanyId = result.CompanyId;
                    CustomerId = result.CustId;
                },
            };

            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(viewModel, false));
        });

        public override ICommand ChooseSaleTypeCommand => new AsyncCommand(async () =>
        {
            // The sale type is fixed by the picked sales order, so the picker is not opened.
            if (SaleOrderId > 0)
            {
                return;
            }
            _saleTypesViewModel.SelectCode = SaleType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_saleTypesViewModel, false));
        });

        public override ICommand ChooseBillTypeCommand => new AsyncCommand(async () =>
        {
            _billTypesViewModel.SelectCode = BillType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_billTypesViewModel, false));
        });

        public override ICommand ChooseDeliveryTypeCommand => new Command(async () =>
        {
            _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_pickDeliveryTypesViewModel, false));
        });

        public ICommand ConfirmCommand => new Command(async () =>
        {
            // Checks run in this order and stop at the first failure: distributor branch
            // (subsidiary mode only), customer, delivery type, then both contact name and phone.
            if (IsSubsidiaryCustomer && string.IsNullOrEmpty(DistributorBranchName))
            {
                await DialogService.AlertAsync("请选择经销商户头", "提示");
                return;
            }

            if (!IsCustomerIdValid)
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

            // CustomerId!.Value cannot be null here because the check above requires it to be
            // above 0. BranchId and CompanyBranchId both carry CompanyBranchId, and
            // BillTypeSubName repeats BillTypeName.
            BillConfig config = new BillConfig
            {
                OrderType = OrderTypeEnum.FB,
                CustomerId = CustomerId!.Value,
                Address = DeliveryAddress,
                PickOrderId = SaleOrderId,
                PickerOrderNo = SaleOrderNo,
                DistributorId = DistributorId,
                Contact = Contact,
                Name = CustomerName,
                BillType = BillType,
                BillTypeName = BillTypeName,
                BillTypeSubName = BillTypeName,
                CompanyId = CompanyId,
                ContactId = ContactId,
                DeliveryType = DeliveryType,
                DeliveryTypeName = DeliveryTypeName,
                PhoneNumber = PhoneNumber,
                SaleType = SaleType,
                SaleTypeName = SaleTypeName,
                PurchaseDate = PurchaseDate,
                CompanyBranchId = CompanyBranchId,
                BranchId = CompanyBranchId,
                BranchName = DistributorBranchName,
                CustContact = Contacts,
                IsSubsidiaryCustomer = IsSubsidiaryCustomer,
                EmpId = _empId,
                BusinessLine = BusinessLineEnum.HF,
                BussinessLineId = (long)BusinessLineEnum.HF,
                ChannelTypeId = ChannelTypeId,
                SedoBillId = PickSedoId,
                SedoBillNo = ReturnBillNo
            };

            DialogService.ShowLoading("请稍后...");
            // Only when the config reports create mode is the draft saved and then loaded into the
            // cart for the same customer, channel, distributor and HF business line. The loading
            // dialog is hidden either way.
            if (config.IsCreateMode)
            {
                await BillDraftService.Current.UpdateSedoOrderDraftAsync(config);
                await BillDraftService.Current.LoadSedoOrderToCartAsync(config.CustomerId, config.ChannelTypeId,
                    config.DistributorId, config.OrderType, BusinessLineEnum.HF);
            }

            DialogService.HideLoading();

            // A bill built from a picked sales order or return sedo goes straight to submit
            // confirmation; otherwise the product list page opens so items can be chosen.
            if (IsPickFromOrder || PickSedoId > 0)
                await NavigationHelper.PushPageAsync(() => SubmitConfirmPage.WithConfig(IsLocal, config));
            else
                await NavigationHelper.PushPageAsync(() => new Page(IsLocal, false, OrderItemType.Normal, config), false);
        });

        public ICommand ChooseContactCommand => new Command(() =>
        {
            // Does nothing until a customer with at least one contact is loaded.
            if (!IsCustomerIdValid || Contacts == null || Contacts.Count < 1) return;
            Device.BeginInvokeOnMainThread(async () =>
            {
                var page = new CustomerContactPickPage(Contacts);
                page.CustomerContactSelected += async (long id, string address, string name, string phoneNumber) =>
                {
                    // The address is always replaced by the picked contact's value, but a null
                    // name or phone keeps the current Contact or PhoneNumber.
                    ContactId = id;
                    DeliveryAddress = address;
                    Contact = name ?? Contact;
                    PhoneNumber = phoneNumber ?? PhoneNumber;
                    await NavigationHelper.PopPopupAsync(true);
                };
                await NavigationHelper.PushPopupAsync(page);
            });
        });

        public ICommand ChooseCustomerCommand => new Command(() =>
        {
            // In subsidiary mode this shows the branch prompt when no customer is set, and
            // otherwise returns as well, because the customer there comes only from the branch
            // picker. It is also locked once a sales order is picked.
            if (IsSubsidiaryCustomer && !IsCustomerIdValid)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }

            if (IsSubsidiaryCustomer) return;
            if (IsPickFromOrder) return;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationHelper.PushPageAsync(new SelectCustomerPage(IsLocal)
                {
                    Callback = SelectCustomerCallback
                });
            });
        });


        public ICommand ChooseOrderCommand => new Command(() =>
        {
            if (IsSubsidiaryCustomer && !IsCustomerIdValid)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                // For a return bill type the order list is limited to the FB sub type; otherwise
                // no sub type filter is passed.
                NavigationHelper.PushPage(() => new SelectOrderPage(IsLocal, SelectOrderCallback,
                    null, BusinessLineEnum.HF, IsReturnBillType ? new[] { SalesOrderBillTypeSubIdEnum.FB } : null));
            });
        });

        public ICommand ChooseReturnSedoCommand => new AsyncCommand(() =>
        {
            if (IsSubsidiaryCustomer && !IsCustomerIdValid)
            {
                DialogService.Toast("请选择经销商户头");
                // The delegate is not async, so the early exit returns a completed task.
                return Task.CompletedTask;
            }

            // Lists return sedos of the current customer (which may be null) for
            // PickReturnSedoBillTypeSubId in the HF line.
            return NavigationHelper.PushPageAsync(() =>
                SelectSedoPage.ReturnPickPage(CustomerId, BusinessLineEnum.HF,
                    new[] { PickReturnSedoBillTypeSubId }, SelectSedoCallback));
        });

        protected override void OnBillType()
        {
            base.OnBillType();

            // Changing the bill type drops any picked sales order, which unlocks the sale type,
            // branch and customer pickers again.
            SaleOrderId = 0;
            SaleOrderNo = null;

            // The field is null until this constructor assigns it, so a call made before then only
            // clears the order fields.
            if (_saleTypesViewModel == null) return;
            _saleTypesViewModel.FixGifts = IsGiftBillType;
        }

        private void SetEmployee(long? empId, string empName)
        {
            _empId = empId;
            EmpName = empName;
        }

        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {
            CustomerId = customer.Id;
        }

        /// <summary>
        /// Async void, so callers do not wait for it: fetch failures and null results show a toast
        /// and leave every field as it was. On success it copies the name, contacts, distributor,
        /// company, branch and channel. With setInfo false or a picked sales order it stops before
        /// filling in the contact and address.
        /// </summary>
        private async void GetCustomer(long id, bool setInfo = true)
        {
            if (id <= 0) return;
            CustomerDetailDto data;
            try
            {
                data = await _customerService.RequestCustomerDetail(id);
                if (data == null)
                {
                    DialogService.Toast("获取客户信息失败");
                    return;
                }
            }
            catch (System.Exception e)
            {
                e.Track();
                DialogService.Toast("获取客户信息失败");
                return;
            }

            Customer = data;
            var firstEmployee = Customer.CustomerEmployeesRel?.FirstOrDefault();
            CustomerName = Customer.Name;
            Contacts = Customer.CustContact;
            // The sale type comes from the customer's credit only when no sales order is picked;
            // Ensure receives a non-empty check and SellNow as the alternative.
            if (SaleOrderId == 0)
            {
                SaleType = (Customer.CustomerCredit?.SaleType).Ensure(v => !string.IsNullOrEmpty(v),
                    SaleTypeCodeEnum.SellNow);
                SaleTypeName = await LovHelper.Instance.GetLovNamAsync(SaleType);
            }

            DistributorId = Customer.DistributorId;
            CompanyId = Customer.CompanyId;
            CompanyBranchId = Customer.CompBranchId;
            ChannelTypeId = Customer.CustChannelTypeId;

            //是经销商户客户时
            if (IsSubsidiaryCustomer)
            {
                SetEmployee(firstEmployee?.EmpId, firstEmployee?.EmpName);
                DistributorBranchName = Customer.CompBranchInfo?.Name;
            }

            //订单添加直接跳出
            if (IsPickFromOrder || !setInfo) return;
            // Uses the first contact whose address type is not a store address. If there is none,
            // only the address is filled, from the customer's address info, and the contact and
            // phone are left as they are.
            var firstContact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.StoreAddress);
            if (firstContact != null)
            {
                ContactId = firstContact.Id;
                Contact = firstContact.CustContactor;
                PhoneNumber = firstContact.ContactTel;
                DeliveryAddress = firstContact.Address;
            }
            else
            {
                DeliveryAddress = Customer.AddressInfo?.Address;
            }
        }

        /// <summary>
        /// Async void and started by the CustomerId setter. A draft counts only if it has an Id
        /// above 0 and a customer name; in that case it restores the order reference, address,
        /// delivery, bill and sale types and contact into the form.
        /// </summary>
        private async void GetOrderDraftAsync(long customerId)
        {
            var response = await BillDraftService.Current.GetSedoOrderDraftAsync(customerId, null, DistributorId,
                (long)BusinessLineEnum.HF, OrderTypeEnum.FB, false);
            if (response == null || response.Id <= 0 || string.IsNullOrEmpty(response.CustName))
            {
                return;
            }

            SaleOrderNo = response.OrderNo;
            // A draft with no source order gives 0, so IsPickFromOrder stays false.
            SaleOrderId = response.OrderId ?? 0;

            if (response.AddressId > 0)
                ContactId = response.AddressId;
            DeliveryAddress = response.DeliverAddr;
            if (IsSubsidiaryCustomer)
                DistributorBranchName = response?.CompBranchName;
            DeliveryType = response.DelId;
            DeliveryTypeName = response.DeliverName;
            // The bill type code is looked up from the draft's sub type id; the draft's own sub
            // type name is used as the display name.
            var billTypeCode =
                await LovHelper.Instance.FindById(OrderTypeEnum.FB, response.BillTypeSubId)
                    .ContinueWith(task => task.Result!.Code);
            BillType = billTypeCode;
            BillTypeName = response.BillTypeSubName;
            SaleType = response.SaleTypeId;
            SaleTypeName = response.SaleTypeName;
            if (!string.IsNullOrEmpty(response.DeliverContact))
            {
                // Only a non-empty stored contact is split into name and phone, so an empty one
                // keeps the current values.
                var (name, phone) = DeliveryContactHelper.Split(response.DeliverContact);
                this.Contact = name;
                this.PhoneNumber = phone;
            }

            // If the draft belongs to another customer, the field is written directly to avoid
            // another draft lookup. The detail is reloaded with setInfo false so that the draft's
            // contact and address are not overwritten.
            if (CustomerId != response.CustId)
            {
                _customerId = response.CustId;
                GetCustomer(response.CustId, false);
            }
        }

        private async void SelectOrderCallback(SaleOrderItemViewModel saleOrder)
        {
            // Rejects the order if two detail lines share product, unit and item type; for
            // example, two lines of the same product in the same unit and item type form a group
            // of 2 and stop the selection.
            if (saleOrder.Details.GroupBy(detail => new { detail.ProdId, detail.UnitId, detail.ItemTypeId }).Select(g =>
                    new { g.Key.ProdId, g.Key.ItemTypeId, g.Key.UnitId, Count = g.Count() }).Any(t => t.Count > 1))
            {
                DialogService.Toast("单据中的产品重复，不能在移动端操作");
                return;
            }

            // SaleOrderId is set before CustomerId so that the customer load triggered below sees
            // a picked order and keeps this order's sale type and contact.
            SaleOrderId = saleOrder.Id;
            SaleOrderNo = saleOrder.BillNo;
            DeliveryAddress = saleOrder.DeliverAddr;
            SaleType = saleOrder.SaleTypeId;

            SaleTypeName = await LovHelper.Instance.GetLovNamAsync(SaleType);

            try
            {
                // The order's bill type is matched by name among the sub types fetched for code
                // 2201. With no match, or on a fetch error (which is only tracked), the current
                // bill type stays.
                var billTypes = await _baseDataService.GetBillTypeSubsAsync("2201");
                var billTypeDto = billTypes.FirstOrDefault(t => t.Name.Equals(saleOrder.BillTypeSubName));
                if (billTypeDto != null)
                {
                    BillType = billTypeDto.Code;
                    BillTypeName = billTypeDto.Name;
                }
            }
            catch (Exception e)
            {
                e.Track();
            }

            DeliveryType = saleOrder.DelId;
            DeliveryTypeName = saleOrder.DeliverName;
            CustomerId = saleOrder.CustId;
            // The stored delivery contact is split into a name and a phone number.
            var (name, phone) = DeliveryContactHelper.Split(saleOrder.DeliverContact);
            PhoneNumber = phone;
            Contact = name;
            // The same id was assigned above, so the setter returns here without reloading.
            CustomerId = saleOrder.CustId;
        }

        /// <summary>
        /// Fetches the full sedo so its detail lines can be checked for duplicates by the same
        /// product, unit and item type grouping as for sales orders. Any failure, including the
        /// fetch, is shown as a toast built from the exception.
        /// </summary>
        private async void SelectSedoCallback(SedoOrderItemDto sedoItem)
        {
            try
            {
                var sedo = await _sedoOrderService.GetFromRemoteAsync(sedoItem.Id);
                if (sedo.SeDoDetls
                    .GroupBy(detail => new { detail.ProdId, detail.UnitId, detail.ItemTypeId }).Select(g =>
                        new { g.Key.ProdId, g.Key.ItemTypeId, g.Key.UnitId, Count = g.Count() }).Any(t => t.Count > 1))
                {
                    DialogService.Toast("单据中的产品重复，不能在移动端操作");
                    return;
                }

                // PickSedoId and ReturnBillNo become SedoBillId and SedoBillNo in the confirm
                // config, and a PickSedoId above 0 sends confirm straight to the submit page.
                PickSedoId = sedo.Id;
                ReturnBillNo = sedo.BillNo;
                DeliveryAddress = sedo.DeliverAddr;
                SaleType = sedo.SaleTypeId;
                SaleTypeName = sedo.SaleTypeName;

                DeliveryType = sedo.DelId;
                DeliveryTypeName = sedo.DeliverName;
                var (name, phone) = DeliveryContactHelper.Split(sedo.DeliverContact);
                PhoneNumber = phone;
                Contact = name;
                CustomerId = sedo.CustId;
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// Looks up the branch name by id in the full branch list and returns defaultValue when the
        /// list is null, the id is not found, the name is null or the request throws.
        /// </summary>
        private async Task<string> GetBranchNameAsync(long id, string defaultValue)
        {
            try
            {
                var list = await _customerService.GetCompBranchListAsync();
                var branch = list?.FirstOrDefault(t => t.Id == id);
                return branch?.Name ?? defaultValue;
            }
            catch (System.Exception e)
            {
                e.Track();
                return defaultValue;
            }
        }
    }
}

/*
 * Drives the screen for starting a gift-line retail order: it picks or loads a customer, fills the
 * delivery, contact, bill type and sale type fields, and on confirm hands a BillConfig to the
 * product list. Three picker view models are built once in the constructor and reused by the
 * Choose commands, and their callbacks write back into this object's properties. Customer data
 * arrives through GetCustomer and any saved draft through GetSaleOrderDraftAsync. Both are async
 * void, so their results land on the bound properties later, and the confirm step refuses to go on
 * while CustomerId is below 1. Subsidiary customers take a separate path: their customer comes
 * from a distributor branch pick rather than from the customer search.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Shared.Customer;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class FbCreateViewModel : CreateViewModel
    {
        private string _deliveryAddress;
        private string _phoneNumber;
        private string _contact;
        private string _customerName;

        /// <summary>
        /// For subsidiary customers, customerId is only stored as the account id, and 0 is used
        /// when it is null. For other customers, a value starts a customer load. With no id, or an
        /// id of 0, the draft for customer 0 is fetched. If that draft names a customer, the
        /// customer is then loaded without overwriting the draft's contact fields.
        /// </summary>
        public FbCreateViewModel(bool isLocal, long? customerId, bool isSubsidiaryCusotmer) : base(isLocal)
        {
            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel(DeliveryType)
            {
                SelectCallback = result =>
                {
                    DeliveryType = result.Code;
                    DeliveryTypeName = result.Name;
                }
            };
            // Runs once the picker has its list. If neither a draft nor the user has set a
            // delivery type yet, the first entry (index 0) becomes the default. The work is
            // marshalled to the main thread because it changes bound properties.
            _pickDeliveryTypesViewModel.DeliveryTypesFetched = () =>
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
            _billTypesViewModel = new BillTypesViewModel(OrderTypeEnum.RetailOrder)
            {
                SelectCallback = result =>
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;
                    // For bill types 113 and 114, the sale type is kept only if it is SalesGifts
                    // or WelfareGifts; any other sale type and its name are cleared. SaleTypeName
                    // is assigned before SaleType because its test reads SaleType; in the reverse
                    // order, a cleared SaleType would always wipe the name.
                    if (BillType == "113" ||
                        BillType == "114")
                    {
#pragma warning disable CS0252
                        SaleTypeName = (SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts) ? SaleTypeName : "";
                        SaleType = (SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts) ? SaleType : "";
#pragma warning restore CS0252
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
            // Keeps the sale-type picker's BillCode in step with BillType, whichever path changes
            // it: the bill picker, a draft or a direct set.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "BillType")
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };            


            IsSubsidiaryCustomer = isSubsidiaryCusotmer;
            IsCpTerminalCustomer = false;
            if (isSubsidiaryCusotmer)
            {
                _subsidiaryCustomerId = customerId ?? 0;
            }
            else
            {
                if (customerId.HasValue)
                {
                    GetCustomer(customerId.Value);
                }
            }

            // An id of 0 counts as no id here, so a subsidiary customer created with 0 also
            // triggers the draft lookup.
            if (customerId == null || customerId == 0)
            {
                GetSaleOrderDraftAsync(0);
            }
        }
        bool _isSubsidiaryCustomer;
        public bool IsSubsidiaryCustomer
        {
            get => _isSubsidiaryCustomer;
            set => SetProperty(ref _isSubsidiaryCustomer, value);
        }
        /// <summary>
        /// Set only in the constructor's subsidiary branch, where it is customerId or 0 and so
        /// never null. SelectDistributorBranchCommand casts it to long.
        /// </summary>
        long? _subsidiaryCustomerId;

        /// <summary>
        /// Holds the chosen employee id. It is written only through SetEmployee, together with
        /// EmpName, and passed to the draft service and to BillConfig as EmpId.
        /// </summary>
        long? _empId;
        public string EmpName
        {
            get => _empName;
            set => SetProperty(ref _empName, value);
        }

        private void SetEmployee(long? empId, string empName)
        {
            _empId = empId;
            EmpName = empName;
        }
        string _empName;
        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;
        private readonly BillTypesViewModel _billTypesViewModel;
        private readonly SaleTypesViewModel _saleTypesViewModel;
        /// <summary>
        /// Set to false in the constructor and not changed anywhere else in this class.
        /// </summary>
        public bool IsCpTerminalCustomer { get; set; }

        public string DeliveryAddress
        {
            get { return _deliveryAddress; }
            set { SetProperty(ref _deliveryAddress, value); }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { SetProperty(ref _phoneNumber, value); }
        }

        public string Contact
        {
            get { return _contact; }
            set { SetProperty(ref _contact, value); }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set { SetProperty(ref _customerName, value); }
        }

        /// <summary>
        /// Holds the id of the chosen contact or address record. It comes from the draft's
        /// AddressId, from the first non-delivery contact in GetCustomer, or from the contact
        /// picker.
        /// </summary>
        public long ContactId { get; set; }
        public List<Custcontact> Contacts { get; set; }

        /// <summary>
        /// Holds the full customer detail from the last successful GetCustomer call.
        /// SelectEmployeeCommand needs its employee list.
        /// </summary>
        private CustomerDetailDto Customer { get; set; }
        public long CustomerId { get; set; }
        public long Id { get; set; }

        #region command implements

        /// <summary>
        /// These commands are expression-bodied, so each read of the property builds a new command
        /// object. The subsidiary check runs first so that case gets its own toast. In both cases
        /// nothing opens until a customer detail has been loaded.
        /// </summary>
        public ICommand SelectEmployeeCommand => new Xamarin.Forms.Command(async () =>
        {
            if (IsSubsidiaryCustomer && Customer == null)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }
            if (Customer == null)
            {
                DialogService.Toast("请选择客户");
                return;
            }
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectEmployeeSingleViewModel(Customer.CustomerEmployeesRel, _empId)
            {
                SelectCallback = (item =>
                {
                    SetEmployee(item.EmpId, item.EmpName);
                })
            }, false));

        });

        /// <summary>
        /// Used only for subsidiary customers. Picking a branch sets the branch, company and
        /// customer ids together, then reloads the customer with setInfo true. That reload refills
        /// contact, address, employee and branch name from the picked customer.
        /// </summary>
        public ICommand SelectDistributorBranchCommand => new Xamarin.Forms.Command(async () =>
        {
            if (!IsSubsidiaryCustomer)
            {
                return;
            }
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectSubsidiaryCustomerDistributorBranchViewModel((long)_subsidiaryCustomerId, CompanyBranchId)
            {
                SelectTitle = Resource.TextSelectDistributorBranch,
                SelectCallback = (result) =>
                {
                    CompanyBranchId = result.BranchId;
                    CustomerName = result.CustName;
                    DistributorBranchName = result.BranchName;
                    CompanyId = result.CompanyId;
                    CustomerId = result.CustId;
                    GetCustomer(result.CustId);
                }
            }, false));

        });

        /// <summary>
        /// The three Choose commands reuse the picker view models built in the constructor, so
        /// their select callbacks stay attached. Before each popup opens, the current code is
        /// passed in as SelectCode.
        /// </summary>
        public override ICommand ChooseSaleTypeCommand => new AsyncCommand(async () =>
        {
            _saleTypesViewModel.SelectCode = SaleType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_saleTypesViewModel, false));
        });

        public override ICommand ChooseBillTypeCommand => new AsyncCommand(async () =>
        {
            _billTypesViewModel.SelectCode = BillType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_billTypesViewModel, false));
        });

        public override ICommand ChooseDeliveryTypeCommand => new AsyncCommand(async () =>
        {
            _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_pickDeliveryTypesViewModel, false));
        });

        /// <summary>
        /// The checks run in order and stop at the first failure with an alert: branch name
        /// (subsidiary only), customer id, delivery type, then phone and contact name together.
        /// </summary>
        public ICommand ConfirmCommand => new Xamarin.Forms.Command(async () =>
        {
            if (IsSubsidiaryCustomer && string.IsNullOrEmpty(DistributorBranchName))
            {
                await DialogService.AlertAsync("请选择经销商户头");
                return;
            }
            if (CustomerId < 1)
            {
                await DialogService.AlertAsync("请选择客户");
                return;
            }
            if (string.IsNullOrEmpty(DeliveryType))
            {
                await DialogService.AlertAsync("请选择交货方式");
                return;
            }
            if (string.IsNullOrEmpty(PhoneNumber) || string.IsNullOrEmpty(Contact))
            {
                await DialogService.AlertAsync("请填写联系方式");
                return;
            }
            // BillTypeSubName repeats BillTypeName, and BranchId repeats CompanyBranchId. The
            // business line is fixed to Gift, both as the enum and as its long value.
            var config = new BillConfig()
            {
                OrderType = OrderTypeEnum.RetailOrder,
                CustomerId = CustomerId,
                DistributorId = DistributorId,
                Address = DeliveryAddress,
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
                CustContact = Contacts,
                IsSubsidiaryCustomer = IsSubsidiaryCustomer,
                EmpId = _empId,
                BusinessLine = BusinessLineEnum.Gift,
                BussinessLineId = (long)BusinessLineEnum.Gift,
                BranchName = DistributorBranchName,

                ChannelTypeId = ChannelTypeId
            };
            // The draft is updated before the cart is loaded, and both awaits finish before the
            // product list is pushed with the same config.
            if (config.IsCreateMode)
            {
                await BillDraftService.Current.UpdateSaleOrderDraftAsync(config, config.DistributorId, config.EmpId);
                await BillDraftService.Current.LoadSaleOrderToCartAsync(config.CustomerId, config.ChannelTypeId, config.DistributorId, BusinessLineEnum.Gift);
            }

            await NavigationHelper.PushPageAsync(() => new ProductListPage(IsLocal, config.CustomerId, DistributorId, CompanyBranchId, false, OrderItemType.Sales, null, config));

        });

        /// <summary>
        /// Returns silently when there is no customer or no contacts. On a pick, the address is
        /// always replaced, even with null. Name and phone keep their old values when the pick has
        /// none. The popup closes only after the fields are set.
        /// </summary>
        public ICommand ChooseContactCommand => new Xamarin.Forms.Command(() =>
        {
            if (CustomerId < 1 || Contacts == null || Contacts.Count < 1)
            {
                return;
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                var page = new CustomerContactPickPage(Contacts);
                page.CustomerContactSelected += async (id, address, name, phoneNumber) =>
                {
                    ContactId = id;
                    DeliveryAddress = address;
                    Contact = name ?? Contact;
                    PhoneNumber = phoneNumber ?? PhoneNumber;
                    await NavigationHelper.PopPopupAsync(true);
                };
                await NavigationHelper.PushPopupAsync(page);
            });
        });

        /// <summary>
        /// A subsidiary customer with no customer id gets a toast. One that already has a customer
        /// does nothing, because for subsidiaries the customer comes from
        /// SelectDistributorBranchCommand. All other customers open the customer search page, which
        /// reports back through SelectCustomerCallback.
        /// </summary>
        public ICommand ChooseCustomerCommand => new Xamarin.Forms.Command(() =>
        {
            if (IsSubsidiaryCustomer && CustomerId <= 0)
            {
                DialogService.Toast("请选择经销商户头");
                return;
            }
            if (IsSubsidiaryCustomer)
            {
                return;
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationHelper.PushPageAsync(new SelectCustomerPage(IsLocal)
                {
                    Callback = SelectCustomerCallback
                }, true);
            });
        });
        #endregion

        #region private

        /// <summary>
        /// Switches to the main thread, then loads the picked customer with setInfo true. Its first
        /// non-delivery contact and its default sale type replace the current values.
        /// </summary>
        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                GetCustomer(customer.Id);
            });
        }

        /// <summary>
        /// Callers do not wait for this method. A draft is used only if it has a customer id, a
        /// draft id and a customer name. The bill type code is looked up from the draft's sub id
        /// through LovHelper, while the bill type name is copied straight from the draft.
        /// </summary>
        private async void GetSaleOrderDraftAsync(long customerId)
        {
            var response = await BillDraftService.Current.GetSaleOrderDraftInfoAsync(customerId, null, DistributorId, (long)BusinessLineEnum.Gift);
            if (response == null || response.CustId <= 0 || response.Id <= 0 || string.IsNullOrEmpty(response.CustName))
            {
                return;
            }
            if (response.AddressId > 0)
            {
                ContactId = response.AddressId;
            }
            DeliveryAddress = response.DeliverAddr;
            // Employee and branch name are taken from the draft only for subsidiary customers, the
            // same case in which GetCustomer fills them.
            if (IsSubsidiaryCustomer)
            {
                SetEmployee(response?.EmpId, response?.EmpName);
                DistributorBranchName = response?.CompBranchName;
            }
            DeliveryType = response.DelId;
            DeliveryTypeName = response.DeliverName;
            var type = await LovHelper.Instance.FindById(OrderTypeEnum.RetailOrder, response.BillTypeSubId).ContinueWith(task=> task.Result.Code);
            BillType = type;
            BillTypeName = response.BillTypeSubName;
            SaleType = response.SaleTypeId;
            SaleTypeName = response.SaleTypeName;
            // The draft stores the contact as one string, which DeliveryContactHelper.Split turns
            // into a name and a phone. When that string is empty, the current name and phone are
            // left as they are.
            if (!string.IsNullOrEmpty(response.DeliverContact))
            {
                var (name, phone) = DeliveryContactHelper.Split(response.DeliverContact);
                Contact = name;
                PhoneNumber = phone;
            }

            // When the draft belongs to a different customer from the current one, that customer
            // is loaded with setInfo false. That way its contact defaults do not overwrite what
            // the draft has just filled in.
            if (CustomerId != response.CustId)
            {
                GetCustomer(response.CustId, false);
            }
        }

        /// <summary>
        /// This async void loader is used by the constructor, the branch and customer pickers and
        /// the draft path. A null reply returns before any field changes, and both a null reply and
        /// an exception end in the same toast. On success it sets the customer, the default sale
        /// type and the ids that ConfirmCommand puts into BillConfig. CustomerId is assigned after
        /// the other ids.
        /// </summary>
        private async void GetCustomer(long id, bool setInfo = true)
        {
            try
            {
                var customer = await _customerService.RequestCustomerDetail(id);
                if (customer == null)
                {
                    DialogService.Toast("获取客户信息失败");
                    return;
                }

                Customer = customer;
                CustomerName = Customer.Name;


                /** 设置默认销售模式 **/
                SaleType = Check.Ensure(Customer.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow);
                
                // The sale type name is looked up from the code chosen above, whether that code
                // came from the customer's credit data or from the SellNow fallback.
                var name = await LovHelper.Instance.GetLovNamAsync(SaleType);
                SaleTypeName = name;
                DistributorId = Customer?.DistributorId ?? 0;
                CompanyId = Customer?.CompanyId ?? 0;
                CompanyBranchId = Customer?.CompBranchId ?? 0;
                Contacts = Customer?.CustContact;
                ChannelTypeId = Customer?.CustChannelTypeId ?? 0;
                CustomerId = id;
                if (setInfo)
                {

                    // Takes the first contact whose type is not DELIVERY. When there is none, only
                    // the address is filled, from AddressInfo, and the contact name and phone keep
                    // their old values.
                    var dto = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.DELIVERY);
                    if (dto != null)
                    {
                        ContactId = dto.Id;
                        Contact = dto.CustContactor;
                        PhoneNumber = dto.ContactTel;
                        DeliveryAddress = dto.Address;
                    }
                    else
                    {
                        DeliveryAddress = Customer.AddressInfo?.Address;
                    }
                    // The first related employee becomes the default, together with the branch
                    // name, but only for subsidiary customers. For other customers, _empId and
                    // EmpName stay as they were.
                    var emp = Customer?.CustomerEmployeesRel?.FirstOrDefault();
                    if (IsSubsidiaryCustomer)
                    {
                        SetEmployee(emp?.EmpId, emp?.EmpName);
                        DistributorBranchName = Customer?.CompBranchInfo?.Name;
                    }
                    if (CustomerId != id)
                    {
                        GetSaleOrderDraftAsync(id);
                    }

                }
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("获取客户信息失败");
            }
        }

        #endregion
    }
}

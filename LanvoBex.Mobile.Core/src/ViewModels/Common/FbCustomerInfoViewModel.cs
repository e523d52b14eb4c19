/*
 * Holds the customer section of retail, exchange and gift orders: customer, contact, delivery,
 * bill type, sale type and purchase date. Three popup pickers write choices back through callbacks
 * and raise change actions that other parts of the order react to, and each BillType change also
 * feeds the sale-type picker's BillCode and reloads the bill type name. OnConfig loads a bill's
 * stored values, SetCustomerAsync and the customer picker fetch the customer detail whose setter
 * applies default contact data, and GenerateSedoAsync turns the collected fields into the save
 * request once CheckFilled passes.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Shared.Customer;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// 零售、兑换、赠送 - 客户信息
    /// </summary>
    public class FbCustomerInfoViewModel : CustomerInfoViewModel
    {
        /// <summary>
        /// The order type is kept for bill-type lookups and handed to the bill-type picker. The
        /// three pickers are created once here and reused each time their command opens them.
        /// </summary>
        public FbCustomerInfoViewModel(OrderTypeEnum orderType)
        {
            OrderType = orderType;
            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel
            {
                SelectCallback = (DeliveryTypeDto result) =>
                {
                    DeliveryType = result.Code;
                    DeliveryTypeName = result.Name;
                    NotifyActionChange(CustomerInfoChangeAction.DeliveryType);
                }
            };
            _billTypesViewModel = new BillTypesViewModel(orderType)
            {
                SelectCallback = (BillTypeDto result) =>
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;
                    // For bill types 113 and 114, a sales-gift or welfare-gift sale type is kept
                    // and any other is cleared to an empty code and name. A SaleType change action
                    // is then raised before the BillType one.
                    if ((BillType == "113" || BillType == "114"))
                    {
                        SaleTypeName = SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts ? SaleTypeName : "";
                        SaleType = SaleType == SaleTypeCodeEnum.SalesGifts || SaleType == SaleTypeCodeEnum.WelfareGifts ? SaleType : "";
                        NotifyActionChange(CustomerInfoChangeAction.SaleType);
                    }

                    NotifyActionChange(CustomerInfoChangeAction.BillType);

                }
            };
            _saleTypesViewModel = new SaleTypesViewModel
            {
                SelectCallback = (SaleTypeDto result) =>
                {
                    SaleType = result.Code;
                    SaleTypeName = result.Name;
                    NotifyActionChange(CustomerInfoChangeAction.SaleType);
                }
            };

            // This keeps the sale-type picker's BillCode equal to BillType after every change,
            // including those made by OnConfig and by the bill-type callback.
            PropertyChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs args) =>
            {
                if (args.PropertyName == nameof(BillType))
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };
        }

        private OrderTypeEnum OrderType { get; }

        public List<Custcontact> Contacts { get; set; }
        private string _deliveryType;
        private string _contact;
        private string _phoneNumber;

        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;

        private readonly BillTypesViewModel _billTypesViewModel;

        private readonly SaleTypesViewModel _saleTypesViewModel;

        private CustomerDetailDto _customer;
        /// <summary>
        /// New orders start with these codes and display names until OnConfig or a picker
        /// overwrites them.
        /// </summary>
        private string _billType = "101";
        private string _saleType = "SD001";
        private string _deliveryTypeName = "送货";
        private string _saleTypeName = "现销";
        private string _billTypeName = "正常销售";
        private DateTime _purchaseDate = DateTime.Today;
        private bool _enableChangeBillType = true;

        public bool EnableChangeBillType
        {
            get => _enableChangeBillType;
            set => SetProperty(ref _enableChangeBillType, value);
        }

        public override DateTime PurchaseDate
        {
            get => _purchaseDate;
            set => SetProperty(ref _purchaseDate, value);
        }

        public override string BillType
        {
            get => _billType;
            set
            {
                SetProperty(ref _billType, value);
                // The display name comes from an asynchronous lookup, so BillTypeName is updated
                // only when that lookup finishes, after the setter has returned.
                ChangeBillTypeName();
            }
        }

        public override string SaleType
        {
            get => _saleType;
            set => SetProperty(ref _saleType, value);
        }

        public override string DeliveryType
        {
            get => _deliveryType;
            set => SetProperty(ref _deliveryType, value);
        }

        public override string DeliveryTypeName
        {
            get => _deliveryTypeName;
            set => SetProperty(ref _deliveryTypeName, value);
        }

        public override CustomerContact DefaultContact
        {
            get
            {
                // Returns null when there is no customer, when its contact list is null, or when
                // every entry is a delivery address.
                if (Customer == null) return null;
                //暂时取得第一个不为送货地址的地址为默认联系人
                var custContact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Delivery);
                if (custContact == null) return null;

                return new CustomerContact
                {
                    AddressId = custContact.Id,
                    Address = custContact.Address,
                    Contactor = custContact.CustContactor,
                    PhoneNumber = custContact.ContactTel,
                };
            }
        }
        public long? EmpId { get; set; }

        protected override void OnConfig(BillConfig value)
        {
            // A null config leaves every field unchanged and raises no notification.
            if (value == null)
                return;

            CustomerName = value.Name;
            CompanyId = value.CompanyId;
            DistributorId = value.DistributorId;
            CompanyBranchId = value.CompanyBranchId;
            Contact = value.Contact;
            PhoneNumber = value.PhoneNumber;
            DeliveryAddress = value.Address;
            Contacts = value.CustContact;
            SaleType = value.SaleType;
            SaleTypeName = value.SaleTypeName;
            DeliveryType = value.DeliveryType;
            DeliveryTypeName = value.DeliveryTypeName;
            PurchaseDate = value.PurchaseDate;
            BillType = value.BillType;
            BillTypeName = value.BillTypeName;
            IsSubsidiaryCust = value.IsSubsidiaryCustomer;
            EmpId = value.EmpId;
            // A BillId of null, 0 or below enables bill type changes, while any positive id such
            // as 57 locks them.
            EnableChangeBillType = value.BillId == null || value.BillId <= 0;

            //设置客户信息
            var customerId = (ID)value.CustomerId;
            // The detail is fetched only for a valid id that differs from the current one. The
            // call is not awaited, so OnConfig returns before Customer is set.
            if (customerId.IsValid && CustomerId != customerId)
            {
                SetCustomerAsync(customerId);
            }

            NotifyActionChange(CustomerInfoChangeAction.BillType); //刷新领料单是否能打印
        }

        private CustomerDetailDto Customer
        {
            get => _customer;
            set
            {
                // The field is stored first because DefaultContact reads Customer.
                _customer = value;

                //检查联系人为空、是否含有默认地址
                if (!IsDefaultAddressForbidden && DefaultContact != null && !IsCustomAddress)
                {
                    ContactId = DefaultContact.AddressId;
                    Contact = DefaultContact.Contactor;
                    PhoneNumber = DefaultContact.PhoneNumber;
                    DeliveryAddress = DefaultContact.Address;
                }

                // A null detail resets the ids to 0 and the name and channel to null, then returns
                // below without any notification.
                CustomerId = (ID)(value?.Id ?? 0);
                CustomerName = value?.Name;
                CompanyId = (value?.CompanyId ?? 0);
                CompanyBranchId = (value?.CompBranchId ?? 0);
                DistributorId = value?.DistributorId ?? 0;
                ChannelTypeId = value?.CustChannelTypeId;

                if (Customer == null) return;

                // Only a non-null customer raises the Customer change action, which carries a
                // summary of id, code, company, contract, branch, distributor and address.
                var customer = new CustomerSelectionInfo
                {
                    Id = Customer.Id,
                    Name = Customer.Name,
                    Code = Customer.Code,
                    CompanyId = Customer.CompanyId,
                    DistributorContractId = Customer.DistributorContractId,
                    DistributorId = Customer.DistributorId,
                    BranchId = Customer.CompBranchId,
                    BranchName = Customer.CompBranchInfo?.Name,
                    Address = Customer.AddressInfo?.Address,
                    ChannelTypeId = Customer.CustChannelTypeId
                };
                NotifyActionChange(CustomerInfoChangeAction.Customer, customer);
            }
        }

        public override string BillTypeName
        {
            get => _billTypeName;
            set => SetProperty(ref _billTypeName, value);
        }

        public override string SaleTypeName
        {
            get => _saleTypeName;
            set => SetProperty(ref _saleTypeName, value);
        }

        public override string CompanyBranchName
        {
            get;
            set;
        }

        //更改单据类型
        public override ICommand ChangeBillTypeCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // The picker gets the current code so that entry appears selected when the
                    // popup opens.
                    _billTypesViewModel.SelectCode = BillType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_billTypesViewModel));
                });
            }
        }

        //更改销售类型
        public override ICommand ChangeSaleTypeCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // The current sale type is marked in the picker before it opens.
                    _saleTypesViewModel.SelectCode = SaleType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_saleTypesViewModel));
                });
            }
        }

        //更改送货方式
        public override ICommand ChooseDeliveryTypeCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // The current delivery type is marked in the picker before it opens.
                    _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_pickDeliveryTypesViewModel));
                });
            }
        }

        public ICommand ChooseContactCommand
        {
            get
            {
                return new Command(args =>
                {
                    // Does nothing when there are no contacts or none of them yields delivery
                    // info. The list is filtered again when the page is built.
                    if (Contacts == null || !Contacts.GetDeliveryInfoList().Any()) return;
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var page = new CustomerContactPickPage(Contacts.GetDeliveryInfoList().ToList());
                        // Picking a contact fills its id, address, name and phone, then closes the
                        // popup.
                        page.CustomerContactSelected += async (id, address, name, phoneNumber) =>
                        {
                            ContactId = id;
                            DeliveryAddress = address;
                            Contact = name;
                            PhoneNumber = phoneNumber;
                            await NavigationHelper.PopPopupAsync();
                        };
                        await NavigationHelper.PushPopupAsync(page);
                    });
                });
            }
        }

        /// <summary>
        /// 重新选择客户
        /// </summary>
        public override ICommand ChooseCustomerCommand
        {
            get
            {
                return new Command(() =>
                {
                    if (IsSubsidiaryCust) return;//如果是“公司”类型客户，则不允许重新选择客户信息

                    // The customer search page is pushed on the main thread, and its choice
                    // arrives in SelectCustomerCallback.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        NavigationHelper.PushPage(new SelectCustomerPage(IsLocal)
                        {
                            Callback = SelectCustomerCallback
                        });
                    });
                });
            }
        }

        /// <summary>
        /// Branch selection does nothing in this view model, and the business line is always food
        /// business.
        /// </summary>
        public override ICommand SelectDistributorBranchCommand => new Command(() => { });
        public override BusinessLineEnum BusinessLine => BusinessLineEnum.FoodBusiness;

        /// <summary>
        /// CustomerId is set immediately, even for an invalid id, but only a valid id triggers the
        /// detail request, whose result goes through the Customer setter.
        /// </summary>
        public override async Task SetCustomerAsync(ID customerId, CancellationToken cancellationToken = default)
        {
            CustomerId = customerId;
            //获取客户详情
            if (customerId.IsValid)
            {
                Customer = await _customerService.RequestCustomerDetail(customerId, cancellationToken: cancellationToken);
            }
        }

        /// <summary>
        /// Handles a customer chosen on the search page, on the main thread. Choosing the same id
        /// again is skipped, and default addresses are re-allowed so the new customer's default
        /// contact is applied.
        /// </summary>
        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {

            Device.BeginInvokeOnMainThread(async () =>
            {
                //当前客户未发生更改
                if (CustomerId == customer.Id) return;
                IsDefaultAddressForbidden = false;

                CustomerDetailDto detail;
                // A null detail or an exception shows a toast and keeps the current customer, and
                // exceptions are also tracked.
                try
                {
                    detail = await _customerService.RequestCustomerDetail(customer.Id);
                    if (detail == null)
                    {
                        DialogService.Toast("获取客户信息失败");
                        return;
                    }
                }
                catch (Exception e)
                {
                    e.Track();
                    DialogService.Toast("获取客户信息失败");
                    return;
                }

                Customer = detail;

                // Contacts is refreshed so the contact picker offers this customer's entries.
                Contacts = detail.CustContact;

                //赋值销售方式
                if (string.IsNullOrEmpty(SaleType))
                {
                    SaleType = (Customer.CustomerCredit?.SaleType).Ensure(v => !string.IsNullOrEmpty(v),
                               SaleTypeCodeEnum.SellNow);

                    var st = await LovHelper.Instance
                        .GetLovNamAsync(SaleType);

                    SaleTypeName = st;
                    NotifyActionChange(CustomerInfoChangeAction.SaleType);
                }

                ChannelTypeId = detail.CustChannelTypeId;
            });
        }

        public override async Task<SeDoCreateOrUpdateDto> GenerateSedoAsync()
        {
            // Extends the base request and throws when no customer detail has been loaded.
            var dto = await base.GenerateSedoAsync();
            if (Customer == null)
            {
                throw new Exception("the customer is null!");
            }

            dto.CompanyId = Customer.CompanyId;
            dto.CompBranchId = CompanyBranchId;
            dto.CustId = CustomerId;
            // The config's EmpId wins, and EmployeeId is used when it is null.
            dto.EmpId = EmpId ?? EmployeeId;
            dto.DoBillDate = PurchaseDate;
            dto.DistributorId = DistributorId;

            //收获地址
            dto.AddressId = IsCustomAddress ? 0 : ContactId;
            dto.DeliverAddr = DeliveryAddress;

            //联系人、手机号
            dto.DeliverContact = DeliveryContactHelper.Combine(Contact, PhoneNumber);

            dto.DelId = DeliveryType;
            dto.SaleTypeId = SaleType;
            IsSubsidiaryCust = IsSubsidiaryCust;

            // The request leaves here with an empty detail list.
            dto.SeDoDetls = new List<SeDoDetlCreateOrUpdateDto>();

            // The bill type code is resolved to its lookup record for this order type, and that
            // record's id is sent.
            dto.BillTypeSubId = await LovHelper
                .Instance
                .FindByCode(OrderType, BillType)
                .ContinueWith(task => task.Result.Id);
            return dto;
        }

        public override bool CheckFilled(bool checkDriver, out string message)
        {
            // The base checks run first, and their message is returned if they fail.
            if (!base.CheckFilled(checkDriver, out message))
            {
                return false;
            }

            // A missing customer detail counts only for non-local orders, and the wording depends
            // on whether internet access is currently available.
            if (!IsLocal && Customer == null)
            {
                message = Connectivity.NetworkAccess != NetworkAccess.Internet
                    ? "当前未联网,请检查您的网络连接"
                    : "无法获取客户信息，请检查您的网络连接";
            }

            // This check runs after the customer check and overwrites its message, so the last
            // failing check decides the text; the method returns true only when message is still
            // null.
            if (string.IsNullOrEmpty(Contact) || string.IsNullOrEmpty(PhoneNumber))
            {
                message = "请填写联系方式";
            }

            return message == null;
        }
        /// <summary>
        /// Looks up the display name for the current order type and bill type code, then assigns it
        /// once the lookup completes.
        /// </summary>
        public async void ChangeBillTypeName()
        {
            var billTypeName = await LovHelper
         .Instance
         .FindByCode(OrderType, BillType)
         .ContinueWith(task => task.Result.Name);
            BillTypeName = billTypeName;
        }
    }
}

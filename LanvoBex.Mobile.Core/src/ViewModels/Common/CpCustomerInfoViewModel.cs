/*
 * Holds the customer, branch, contact and bill, sale and delivery type state of a Cp-line order
 * form, and turns it into a SeDoCreateOrUpdateDto. Three single-select picker view models stay in
 * step with the type codes. Each code setter pushes its value into the matching picker's
 * SelectCode, and each picker's SelectCallback writes the code and name back and raises
 * NotifyActionChange. State arrives either from a BillConfig through OnConfig or from a chosen
 * customer through SelectCustomerCallback or SetCustomerAsync, and both paths end in the Customer
 * setter, which derives address, contact, branch and company fields from the loaded CustomerCpDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Delivery;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class CpCustomerInfoViewModel : CustomerInfoViewModel
    {
        private string _contact;
        private string _phoneNumber;
        /// <summary>
        /// These pickers live as long as this object. The DeliveryType, BillType and SaleType
        /// setters write into them, so each picker's SelectCode follows the current code even when
        /// a config or customer sets it rather than the popup.
        /// </summary>
        private readonly PickDeliveryTypesViewModel _pickDeliveryTypesViewModel;
        private readonly BillTypesViewModel _billTypesViewModel;
        private readonly SaleTypesViewModel _saleTypesViewModel;
        private CustomerCpDto _customer;

        private OrderTypeEnum OrderType { get; }

        /// <summary>
        /// These are the initial codes and names until OnConfig or a picker selection replaces
        /// them. Each code and its name are stored separately, so changing one default means
        /// changing its pair too.
        /// </summary>
        private string _billType = "101";
        private string _saleType = "SD001";
        private string _deliveryType = "DG";
        private string _deliveryTypeName = "送货";
        private string _saleTypeName = "现销";
        private string _billTypeName = "正常销售";


        /// <summary>
        /// This list is replaced whole, from the config or from the customer's CustomerContacts,
        /// and becomes null when the customer is cleared.
        /// </summary>
        public List<Data.Models.Customer.CustomerContactDto> Contacts { get; set; }

        private string _companyBranchName;
        /// <summary>
        /// Defaults to today's date with no time part and is copied into DoBillDate of the
        /// generated DTO.
        /// </summary>
        private DateTime _purchaseDate = DateTime.Today;
        private bool _enableChangeBillType = true;

        public bool EnableChangeBillType
        {
            get => _enableChangeBillType;
            set => SetProperty(ref _enableChangeBillType, value);
        }

        public override string CompanyBranchName
        {
            get => _companyBranchName;
            set => SetProperty(ref _companyBranchName, value);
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
                // The picker is written only when its code differs, so a value coming back from
                // the picker is not written into it again. SetProperty then stores the value and
                // raises the change that the constructor's PropertyChanged handler uses to pass
                // the bill code to the sale-type picker.
                if (!string.Equals(value, _billTypesViewModel.SelectCode))
                {
                    _billTypesViewModel.SelectCode = value;
                }
                SetProperty(ref _billType, value);
            }
        }

        public override string BillTypeName
        {
            get => _billTypeName;
            set => SetProperty(ref _billTypeName, value);
        }

        public override string SaleType
        {
            get => _saleType;
            set
            {
                // Works the same way as BillType: the sale-type picker's SelectCode follows this
                // value whichever path sets it.
                if (!string.Equals(value, _saleTypesViewModel.SelectCode))
                {
                    _saleTypesViewModel.SelectCode = value;
                }
                SetProperty(ref _saleType, value);
            }
        }

        public override string SaleTypeName
        {
            get => _saleTypeName;
            set => SetProperty(ref _saleTypeName, value);
        }

        public override string DeliveryType
        {
            get => _deliveryType;
            set
            {
                if (!string.Equals(value, _pickDeliveryTypesViewModel.SelectCode))
                {
                    _pickDeliveryTypesViewModel.SelectCode = value;
                }
                SetProperty(ref _deliveryType, value);
            }
        }

        public override string DeliveryTypeName
        {
            get => _deliveryTypeName;
            set => SetProperty(ref _deliveryTypeName, value);
        }

        public long? EmpId { get; set; }
        public override BusinessLineEnum BusinessLine => BusinessLineEnum.Cp;

        public CpCustomerInfoViewModel(OrderTypeEnum orderType)
        {
            // Kept for GenerateSedoAsync, where it is used with BillType to look up the bill-type
            // LOV entry; it is also handed to BillTypesViewModel.
            OrderType = orderType;

            _pickDeliveryTypesViewModel = new PickDeliveryTypesViewModel
            {
                SelectCallback = result =>
                {
                    DeliveryType = result.Code;
                    DeliveryTypeName = result.Name;
                    NotifyActionChange(CustomerInfoChangeAction.DeliveryType);
                }
            };

            _billTypesViewModel = new BillTypesViewModel(orderType)
            {
                SelectCallback = result =>
                {
                    BillType = result.Code;
                    BillTypeName = result.Name;
                    // For bill codes 113 and 114, only the SalesGifts and WelfareGifts sale types
                    // are kept, and any other sale type is cleared. For example, a SellNow sale
                    // type becomes "" with an empty name. The name is decided first because its
                    // test reads SaleType, which the next statement may clear.
                    if (BillType == "113" || BillType == "114")
                    {
                        SaleTypeName = SaleType == SaleTypeCodeEnum.SalesGifts ||
                                       SaleType == SaleTypeCodeEnum.WelfareGifts
                            ? SaleTypeName
                            : "";
                        SaleType = SaleType == SaleTypeCodeEnum.SalesGifts ||
                                   SaleType == SaleTypeCodeEnum.WelfareGifts
                            ? SaleType
                            : "";
                    }
                    // Raised after the code and any sale-type reset are done, so listeners see the
                    // final pair.
                    NotifyActionChange(CustomerInfoChangeAction.BillType);
                }
            };
            _saleTypesViewModel = new SaleTypesViewModel
            {
                SelectCallback = result =>
                {
                    SaleType = result.Code;
                    SaleTypeName = result.Name;
                    NotifyActionChange(CustomerInfoChangeAction.SaleType);
                }
            };
            // Keeps the sale-type picker's BillCode equal to BillType on every BillType change,
            // including changes from OnConfig and SelectCustomerCallback, not only from the
            // bill-type popup.
            this.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "BillType")
                {
                    _saleTypesViewModel.BillCode = BillType;
                }
            };
        }

        /// <summary>
        /// Applies a saved BillConfig to every field, and a null config leaves the form unchanged.
        /// The code setters below also sync the pickers, and BillType is assigned after SaleType,
        /// so the sale-type picker's BillCode is refreshed last.
        /// </summary>
        protected override void OnConfig(BillConfig value)
        {
            if (value == null)
            {
                return;
            }
            CustomerName = value.Name;
            CompanyId = value.CompanyId;
            CompanyBranchId = value.CompanyBranchId;
            DistributorId = value.DistributorId;
            CompanyBranchName = value.BranchName;
            Contact = value.Contact;
            ContactId = value.ContactId;
            PhoneNumber = value.PhoneNumber;
            DeliveryAddress = value.Address;
            Contacts = value.Contacts;
            SaleType = value.SaleType;
            SaleTypeName = value.SaleTypeName;
            DeliveryType = value.DeliveryType;
            DeliveryTypeName = value.DeliveryTypeName;
            PurchaseDate = value.PurchaseDate;
            BillType = value.BillType;
            BillTypeName = value.BillTypeName;
            IsSubsidiaryCust = value.IsSubsidiaryCustomer;
            EmpId = value.EmpId;
            IsContactChanged = false;
            SettleCustId = value.SettleCustId;

            // The customer is loaded only when the config carries a valid id that differs from the
            // current one, and AsyncHelper.RunSync makes OnConfig wait for it. The Customer setter
            // may then replace the config's address and contact with the customer's first address,
            // unless default addresses are forbidden or a custom address is set. It takes branch
            // fields from the customer only when the config's DistributorId is null or not
            // positive.
            var id = (ID)value.CustomerId;
            if (id.IsValid && CustomerId != id)
            {
                AsyncHelper.RunSync(() => SetCustomerAsync((ID)value.CustomerId));
            }
            // Raised on every non-null config, whether or not the customer was reloaded.
            NotifyActionChange(CustomerInfoChangeAction.BillType);
        }

        public long? SettleCustId { get; set; }

        /// <summary>
        /// Each read builds a new command. The picker's SelectCode is set to the current BillType
        /// before the popup opens, and the choice comes back through the SelectCallback set in the
        /// constructor.
        /// </summary>
        public override System.Windows.Input.ICommand ChangeBillTypeCommand
        {
            get
            {
                return new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
                {
                    _billTypesViewModel.SelectCode = BillType;
                    await NavigationHelper.PushPopupAsync(
                        new BaseSingleSelectPage(_billTypesViewModel, false));
                });
            }
        }

        public override System.Windows.Input.ICommand ChangeSaleTypeCommand
        {
            get
            {
                // Works like ChangeBillTypeCommand, but with the sale-type picker and SaleType.
                return new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
                {
                    _saleTypesViewModel.SelectCode = SaleType;
                    await NavigationHelper.PushPopupAsync(
                        new BaseSingleSelectPage(_saleTypesViewModel, false));
                });
            }
        }


        public override System.Windows.Input.ICommand ChooseDeliveryTypeCommand
        {
            get
            {
                // Works like ChangeBillTypeCommand, but with the delivery-type picker and
                // DeliveryType.
                return new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
                {
                    _pickDeliveryTypesViewModel.SelectCode = DeliveryType;
                    await NavigationHelper.PushPopupAsync(
                        new BaseSingleSelectPage(_pickDeliveryTypesViewModel, false));
                });
            }
        }

        

        public System.Windows.Input.ICommand ChooseContactCommand
        {
            get
            {
                // The popup receives the loaded Customer. Its callback copies the address, id,
                // contact and phone of the picked entry; a null pick clears all four, with
                // ContactId set to 0.
                return new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPopupAsync(
                    new PickCpAddressPopup(
                    Customer)
                    {
                        Callback = (addr) =>
                         {
                            DeliveryAddress = addr?.Address;
                            ContactId = addr?.Id ?? 0;
                            Contact = addr?.Contactor;
                            PhoneNumber = addr?.Telephone;
                         }
                    }
                    );
                });
            }
        }

        public override System.Windows.Input.ICommand ChooseCustomerCommand
        {
            get
            {
                // Pushes the customer page on the main thread with IsLocal, and the picked
                // customer is handed to SelectCustomerCallback.
                return new Xamarin.Forms.Command(() => 
                Device.BeginInvokeOnMainThread(() =>
                {
                    NavigationHelper.PushPage<Views.Customer.Cp.CpSelectCustomerPage>(new Views.Customer.Cp.CpSelectCustomerPage(IsLocal)
                    {
                        SelectedCallBack = SelectCustomerCallback
                    });
                }));
            }
        }

        public override System.Windows.Input.ICommand SelectDistributorBranchCommand
        {
            get
            {
                return new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
                {
                    var page = new BranchPickPage();
                    // The branch page gets the current CompanyId before it is shown. A selection
                    // writes the branch id and name, reads DistributorId from the entry's Extends
                    // through Convert.ToInt64, raises Branch and closes the popup.
                    page.SetValue(CompanyId);
                    page.Selected += async (_, args) =>
                    {
                        CompanyBranchId = args.Id;
                        CompanyBranchName = args.Name;
                        DistributorId = Convert.ToInt64(args.Extends["DistributorId"]);
                        NotifyActionChange(CustomerInfoChangeAction.Branch);
                        await NavigationHelper.PopPopupAsync();
                    };
                    await NavigationHelper.PushPopupAsync(page);
                });
            }
        }

        /// <summary>
        /// Built anew on every read from the first entry of Customer.CustAddress; it is null when
        /// there is no customer or that list is null or empty.
        /// </summary>
        public override CustomerContact DefaultContact {
            get
            {
                if (Customer == null)
                {
                    return null;
                }
                var addr = Customer.CustAddress?.FirstOrDefault();
                if (addr != null)
                {
                    return new CustomerContact
                    {
                        AddressId = addr.Id,
                        Address = addr.Address,
                        Contactor = addr.Contactor,
                        PhoneNumber = addr.Telephone
                    };
                }
                return null;
            }
        }

        public CustomerCpDto Customer {
            get => _customer;
            set
            {
                _ = _customer;
                _customer = value;
                // The address fields follow the customer's default contact unless
                // IsDefaultAddressForbidden or IsCustomAddress is set. With no customer or no
                // address they become null, and ContactId becomes 0.
                if (!IsDefaultAddressForbidden && !IsCustomAddress)
                {
                    DeliveryAddress = DefaultContact?.Address;
                    ContactId = DefaultContact?.AddressId ?? 0;
                    Contact = DefaultContact?.Contactor;
                    PhoneNumber = DefaultContact?.PhoneNumber;
                }
                
                // Branch fields come from the customer only when no positive DistributorId is set.
                // For example, a DistributorId of 5 from a config keeps its branch, while null or
                // 0, as SelectCustomerCallback sets, takes the customer's branch.
                if (DistributorId == null || DistributorId <= 0)
                {
                    DistributorId = value?.DistributorId;
                    CompanyBranchId = value?.BranchId ?? 0;
                    CompanyBranchName = value?.BranchName;
                }
                // These fields are overwritten on every set, so assigning null resets CompanyId,
                // ChannelTypeId and CustomerId to 0 and clears the name, contacts and
                // SettleCustId.
                CompanyId = value?.CompanyId ?? 0;
                ChannelTypeId = value?.CustChannelTypeId ?? 0;

                CustomerId = value?.Id ?? 0;
                CustomerName = value?.Name;
                Contacts = value?.CustomerContacts;
                SettleCustId = value?.SettleCustId;
                // A null customer stops here, so clearing the customer raises no Customer change.
                if (Customer == null)
                {
                    return;
                }
                // Address uses AddressInfo's address when present and otherwise falls back to the
                // customer's own Address.
                CustomerSelectionInfo customer = new CustomerSelectionInfo
                {
                    Id = Customer.Id,
                    Name = Customer.Name,
                    Code = Customer.Code,
                    CompanyId = Customer.CompanyId,
                    DistributorContractId = Customer.DistributorContractId,
                    DistributorId = Customer.DistributorId,
                    BranchId = Customer.BranchId,
                    BranchName = Customer.BranchName,
                    Address = Customer.AddressInfo?.Address ?? Customer.Address,
                    ChannelTypeId = Customer.CustChannelTypeId,
                };
                NotifyActionChange(CustomerInfoChangeAction.Customer, customer);
            }
        }

        /// <summary>
        /// Base checks run first, and their message is returned unchanged. A non-local form needs a
        /// loaded customer, and the message tells no internet access apart from other failures.
        /// Contact and phone must both be non-empty.
        /// </summary>
        public override bool CheckFilled(bool checkDriver, out string message)
        {
            if (!base.CheckFilled(checkDriver, out message))
            {
                return false;
            }

            if (!IsLocal && Customer == null)
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    message = "当前未联网,请检查您的网络连接";
                    return false;
                }
                message = "无法获取客户信息，请检查您的网络连接";
                return false;
            }

            if (string.IsNullOrEmpty(Contact) || string.IsNullOrEmpty(PhoneNumber))
            {
                message = "请填写联系方式";
                return false;
            }
            return true;
        }

        public override async System.Threading.Tasks.Task<SeDoCreateOrUpdateDto> GenerateSedoAsync()
        {
            var dto = await base.GenerateSedoAsync();
            // This reads the CompanyId property, which the Customer setter or OnConfig fills in.
            dto.CompanyId = CompanyId;
            dto.CompBranchId = CompanyBranchId;
            dto.DistributorId = DistributorId;
            dto.CustId = CustomerId;
            // The config's EmpId takes precedence over EmployeeId when it is set.
            dto.EmpId =  EmpId ?? EmployeeId;
            dto.DoBillDate = PurchaseDate;
            // A custom address is sent with AddressId 0, so only DeliverAddr carries it.
            dto.AddressId = IsCustomAddress ? 0 : ContactId;
            dto.DeliverAddr = DeliveryAddress;
            dto.DeliverContact = DeliveryContactHelper.Combine(Contact, PhoneNumber);
            dto.DelId = DeliveryType;
            dto.SaleTypeId = SaleType;
            dto.IsSubsidiaryCust = IsSubsidiaryCust;
            dto.SettleCustId = SettleCustId;

            // Resolves the bill code to its LOV entry for OrderType and stores that entry's Id.
            dto.BillTypeSubId = await LovHelper.Instance.FindByCode(OrderType, BillType).ContinueWith(
                task => task.Result.Id);
            return dto;
        }

        public override async System.Threading.Tasks.Task SetCustomerAsync(
            ID customerId,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // CustomerId is set even for an invalid id, but only a valid id loads the customer.
            // After the Customer setter runs, SettleCustId and ContactId are overwritten from the
            // loaded customer, so ContactId ends as DeliveryAddressId even when the setter took it
            // from the default contact.
            CustomerId = customerId;
            if (customerId.IsValid)
            {
                Customer = await _customerService.GetCpCustomerAsync(customerId, false);
                SettleCustId = Customer.SettleCustId;
                ContactId = Customer.DeliveryAddressId;
            }
        }

        private void SelectCustomerCallback(CustomerQueryRetDto customer)
        {
            // Runs on the main thread. Any exception while loading is tracked and shown as a
            // toast, and the callback ends there.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    //选择同一个客户时, 不走下面的逻辑
                    if (CustomerId == customer.Id && Customer != null && (ID)Customer.Id == CustomerId)
                    {
                        return;
                    }

                    // Re-enables default addresses and clears DistributorId and CompanyBranchId,
                    // so the Customer setter below fills the branch, and the address unless it is
                    // custom, from the new customer.
                    IsDefaultAddressForbidden = false;
                    CustomerId = customer.Id;
                    DistributorId = null;
                    CompanyBranchId = 0;
                    var cust = await _customerService.GetCpCustomerAsync(customer.Id);
                    SettleCustId = cust.SettleCustId;
                    // This ContactId is replaced when Customer is assigned below if the default
                    // address applies.
                    ContactId = cust.DeliveryAddressId;
                    
                    ChannelTypeId = customer.CustChannelTypeId;
                    


                    // An empty sale type takes the customer's credit sale type when that is
                    // non-empty, otherwise SellNow, and its name is looked up from the LOV. A sale
                    // type that is already chosen is kept.
                    if (string.IsNullOrEmpty(SaleType))
                    {
                        SaleType = Check.Ensure(cust.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow);
                        var name = await LovHelper.Instance.GetLovNamAsync(SaleType);
                        SaleTypeName = name;
                        NotifyActionChange(CustomerInfoChangeAction.SaleType);
                    }

                    // An empty bill type falls back to BILL_TYPE_101 with its default name.
                    if (string.IsNullOrEmpty(BillType))
                    {
                        BillType = BILL_TYPE_101;
                        BillTypeName = "正常销售";
                        NotifyActionChange(CustomerInfoChangeAction.BillType);
                    }
                    // Assigned last, after the sale and bill types are settled, so the Customer
                    // notification follows theirs.
                    Customer = cust;
                }
                catch (Exception e)
                {
                    e.Track();
                    DialogService.Toast("获取客户信息失败");
                    return;
                }

                // Reached only when loading raised no exception and the customer was not the same
                // one; a null customer still gets the failure toast.
                if (Customer == null)
                {
                    DialogService.Toast("获取客户信息失败");
                }
            });
        }
    }
}

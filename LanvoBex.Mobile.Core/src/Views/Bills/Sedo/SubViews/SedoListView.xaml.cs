/*
 * Builds the floating create-order menu for a bill list and drives its filter popup. When a
 * SedoListViewModel is bound, the view adds up to two menu entries, one for the Dp line and one
 * for the Cp line, each gated by a functional permission and by the customer type in the view
 * model's Config. Tapping an entry checks the company id, then builds a prefilled BillConfig
 * through GetFbBillConfigAsync or GetCpBillConfigAsync and opens SubmitConfirmPage, or opens an
 * empty order page when no customer applies. The view model's OnFilterToggled callback is pointed
 * at this view, which opens or pops the filter popup and tracks whether one is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.PersonOrder;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Localizations;
using MenuItem = LanvoBex.Mobile.Core.Controls.MenuItem;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoListView : FloatingActionLayout
    {
        private const double filterOffset = 8d;
        /// <summary>
        /// Set only after the popup has finished opening and cleared after it is popped, so a hide
        /// request pops something only when this view opened it.
        /// </summary>
        private bool isFilterVisible;
        /// <summary>
        /// Holds the last bound view model so that menu building and callback wiring run once per
        /// distinct instance, not on every binding context change.
        /// </summary>
        private SedoListViewModel viewModel;

        public SedoListView()
        {
            InitializeComponent();
            // On iOS the list height is the main display height in device-independent units, pixel
            // height divided by density; for example 2436 px at density 3 gives 812.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Rebinding the same instance does nothing, and a context of any other type leaves the
            // earlier menus and callback in place.
            if (BindingContext is SedoListViewModel viewModel && this.viewModel != viewModel)
            {
                this.viewModel = viewModel;
                // Assigning the delegate replaces any handler already on the view model, so only
                // the most recently bound view receives filter toggles.
                viewModel.OnFilterToggled = OnFilterToggled;
                List<MenuItem> menuItems = new List<MenuItem>();
                // The Dp entry is added before the Cp entry. With no Config both entries can
                // appear, limited only by permission; with a Config only the entry matching its
                // customer type appears.
                if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.FbCreate))
                {
                    if (viewModel.Config == null || viewModel.Config.CustomerType.IsFbCustomer())
                    {
                        menuItems.Add(new MenuItem()
                        {
                            Text = "餐饮",
                            ImageSource = "ICON_FB_TAB_CHECKED",
                            ClickFunc = async () =>
                            {
                                try
                                {
                                    // A company id of 1 or less blocks the Dp order with an alert
                                    // unless the customer is a subsidiary customer. The Cp entry
                                    // applies the same company check with no subsidiary exception.
                                    if (PreferenceService.CompanyId <= 1 && !viewModel.IsSubsidiaryCustomer)
                                    {
                                        await Acr.UserDialogs.UserDialogs.Instance
                                            .AlertAsync("集团人员仅允许为营业所客户下单");
                                        return;
                                    }

                                    // A positive customer id on a non-subsidiary customer with a
                                    // known Config goes straight to the confirm page with a
                                    // prefilled config. Id zero, a negative id, no id or no Config
                                    // falls through to the later branches.
                                    if (viewModel.CustomerId is long customerId && customerId > 0
                                        && !viewModel.IsSubsidiaryCustomer && viewModel.Config != null)
                                    {
                                        // The customer type from Config decides which detail
                                        // service GetFbBillConfigAsync queries.
                                        var config = await GetFbBillConfigAsync(
                                            viewModel.CustomerId.Value,
                                            viewModel.Config.CustomerType);
                                        await NavigationHelper.PushPageAsync(() =>
                                            SubmitConfirmPage.WithConfig(this.viewModel.IsLocal, config, false),
                                            false
                                        );
                                        return;
                                    }

                                    // 子公司客户只能选择客户，不可选默认客户
                                    if (viewModel.IsSubsidiaryCustomer)
                                    {
                                        // CreatePage receives the raw CustomerId, which can be
                                        // null or non-positive on this path.
                                        await NavigationHelper.PushPageAsync(() =>
                                            new CreatePage(
                                                this.viewModel.IsLocal,
                                                viewModel.CustomerId,
                                                viewModel.IsSubsidiaryCustomer
                                            ));
                                        return;
                                    }

                                    // 默认客户
                                    await NavigationHelper.PushPageAsync(() =>
                                        SubmitConfirmPage.New(
                                            this.viewModel.IsLocal,
                                            BusinessLineEnum.Dp,
                                            false,
                                            false
                                        ));
                                }
                                catch (CaltaRo1Exception ex)
                                {
                                    // Both catch blocks track the exception and show its prompt
                                    // text as a top toast. The specific handler receives the
                                    // network and missing-terminal errors thrown inside
                                    // GetCpBillConfigAsync.
                                    ex.Track();
                                    UserDialogs.Instance.Toast(ex.GetPromptMessage(), ToastPosition.Top);
                                }
                                catch (Exception ex)
                                {
                                    ex.Track();
                                    var msg = ex.GetPromptMessage();
                                    UserDialogs.Instance.Toast(msg, ToastPosition.Top);
                                }
                            }
                        });
                    }
                }
                if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.CpCreate))
                {
                    if (viewModel.Config == null || viewModel.Config.CustomerType.IsCpCustomer())
                    {
                        menuItems.Add(new MenuItem()
                        {
                            Text = "消费品",
                            ImageSource = "ICON_CP_TAB_CHECKED",
                            ClickFunc = async () =>
                            {
                                try
                                {
                                    if (PreferenceService.CompanyId <= 1)
                                    {
                                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(
                                            Resource.Common_Message_OnlyDistributorAllowed
                                        );
                                        return;
                                    }

                                    // Only a positive id loads a customer. A null, zero or
                                    // negative id opens an empty Cp order instead.
                                    if (viewModel.CustomerId is long id && id > 0)
                                    {
                                        var config = await GetCpBillConfigAsync(id);
                                        await NavigationHelper.PushPageAsync(() =>
                                            SubmitConfirmPage.WithConfig(this.viewModel.IsLocal, config, false),
                                            false
                                        );
                                        return;
                                    }

                                    await NavigationHelper.PushPageAsync(() =>
                                        SubmitConfirmPage.New(
                                            this.viewModel.IsLocal,
                                            BusinessLineEnum.Cp,
                                            false,
                                            false
                                        ));
                                }
                                catch (CaltaRo1Exception ex)
                                {
                                    ex.Track();
                                    UserDialogs.Instance.Toast(ex.GetPromptMessage(), ToastPosition.Top);
                                }
                                catch (Exception ex)
                                {
                                    ex.Track();
                                    var msg = ex.GetPromptMessage();
                                    UserDialogs.Instance.Toast(msg, ToastPosition.Top);
                                }
                            }
                        });
                    }
                }
                // A new collection replaces Menus wholesale instead of updating the old one in
                // place.
                Menus = new System.Collections.ObjectModel.ObservableCollection<MenuItem>(menuItems);
            }
        }

        /// <summary>
        /// Loads the Cp customer through the local FetchCpAsync and returns null if none is found.
        /// Otherwise it maps the delivery, branch, credit and employee data into a wholesale
        /// BillConfig with fixed bill-type and delivery-type codes, then looks up the sale type's
        /// display name.
        /// </summary>
        private static async Task<BillConfig> GetCpBillConfigAsync(long id)
        {
            var customer = await FetchCpAsync();
            if (customer == null)
            {
                return null;
            }
            // CustomerId comes from the fetched customer, which for a standard id is the first
            // linked terminal, not the id passed in. For EmpId, valid relations sort before
            // invalid ones and default before non-default, and the first one wins. For example,
            // {invalid, default, emp 5} and {valid, non-default, emp 7} give 7, and an empty list
            // gives 0. SaleType is passed through Ensure with a non-empty check and SellNow as the
            // fallback.
            var config = new BillConfig()
            {
                OrderType = Data.Enums.OrderTypeEnum.WholesaleOrder,
                CustomerId = customer.Id,
                Address = customer.DeliveryAddress,
                Contact = customer.DeliveryContactor,
                ChannelTypeId = customer.CustChannelTypeId,
                DistributorId = customer.DistributorId,
                Name = customer.Name,
                BillType = "101",
                BillTypeName = "正常销售",
                CompanyId = customer.CompanyId,
                ContactId = customer.DeliveryAddressId,
                DeliveryType = "DG",
                DeliveryTypeName = "送货",
                PhoneNumber = customer.DeliveryTelephone,
                SaleType = (customer.CustomerCredit?.SaleType).Ensure(v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                PurchaseDate = DateTime.Today,
                CompanyBranchId = customer.BranchId,
                BranchId = customer.BranchId,
                BranchName = customer.BranchName,
                IsSubsidiaryCustomer = false,
                EmpId = customer.CustomerEmployeesRels
                    .OrderByDescending(t => t.IsValid)
                    .ThenByDescending(t => t.IsDefault)
                    .FirstOrDefault()?.EmpId ?? 0,
                BusinessLine = BusinessLineEnum.Cp,
                BussinessLineId = BusinessLineEnum.Cp.ToInt(),
                SettleCustId = customer.SettleCustId,
                BillTypeSubName = "正常销售"
            };

            // Runs after the initializer because the lookup needs the SaleType that was just set.
            config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

            return config;

            // Resolves the id captured from the outer method into a Cp customer, choosing the
            // local service or the remote service by the kind of id.
            async Task<CustomerCpDto> FetchCpAsync()
            {
                // Terminal ids go through the dependency-injected ICustomerService without a
                // connectivity check. All other ids go through a newly constructed remote
                // CustomerService.
                if (CustomerConstants.IsTerminalCustomerId(id))
                {
                    var service = DependencyService.Resolve<Service.Interfaces.ICustomerService>();
                    return await service.GetCpCustomerAsync(id, false);
                }
                else
                {
                    // Throws before any remote call when there is no internet access. The menu
                    // handler turns the exception into a toast.
                    if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                    {
                        throw new CaltaRo1Exception("网络连接异常，请检查您的网络配置是否正常。如果问题依然存在，请联系您的网络运营商。");
                    }
                    var service = new CustomerService();
                    long terminalId;
                    // A standard customer id maps to the first terminal id the service returns,
                    // and an empty list throws. Any other non-terminal id is used directly as the
                    // terminal id.
                    if (CustomerConstants.IsStandardCustomerId(id))
                    {
                        var terminalIds = await service.GetTerminalIdsAsync(id);
                        if (terminalIds.Count <= 0)
                        {
                            throw new CaltaRo1Exception("此客户没有关联的终端客户");
                        }
                        terminalId = terminalIds[0];
                    }
                    else
                    {
                        terminalId = id;
                    }
                    return await service.GetCpCustomerAsync(terminalId, false);
                }
            }
        }

        /// <summary>
        /// Loads customer detail by customer type and maps it into a wholesale Dp BillConfig.
        /// Contact fields come from the first non-billing contact when one exists; otherwise only
        /// the address is filled.
        /// </summary>
        private static async Task<BillConfig> GetFbBillConfigAsync(long id, BusinessCustomerType customerType)
        {
            var detail = await GetCustomerDetailAsync();
            // Unlike the Cp builder, CustomerId is the id passed in, and both branch ids come from
            // CompBranchId.
            var config = new BillConfig()
            {
                OrderType = OrderTypeEnum.WholesaleOrder,
                ChannelTypeId = detail.CustChannelTypeId,
                CustomerId = id,
                Name = detail.Name,
                BillType = "101",
                BillTypeName = "正常销售",
                BillTypeSubName = "正常销售",
                DistributorId = detail.DistributorId,
                CompanyId = detail.CompanyId,
                DeliveryType = "DG",
                DeliveryTypeName = "送货",
                SaleType = (detail.CustomerCredit?.SaleType).Ensure(v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                PurchaseDate = DateTime.Today,
                CompanyBranchId = detail.CompBranchId,
                BranchId = detail.CompBranchId,
                BranchName = detail.CompBranchInfo?.Name,
                IsSubsidiaryCustomer = false,
                EmpId = detail.CustomerEmployeesRel
                    .OrderByDescending(t => t.IsValid)
                    .ThenByDescending(t => t.IsDefault)
                    .FirstOrDefault()?.EmpId ?? 0,
                BusinessLine = BusinessLineEnum.Dp,
                BussinessLineId = BusinessLineEnum.Dp.ToInt(),
                CustContact = detail.CustContact
            };
            config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);
            // The first contact whose address type is not a billing address supplies the contact
            // id, name, phone and address. If no such contact exists, or CustContact is null, only
            // Address is set, from AddressInfo, and ContactId, Contact and PhoneNumber stay unset.
            var contact = detail.CustContact?.FirstOrDefault(t => t.AddrTypeId != Data.Shared.Customer.CustContactType.BillAddr);
            if (contact != null)
            {
                config.ContactId = contact.Id;
                config.Contact = contact.CustContactor;
                config.PhoneNumber = contact.ContactTel;
                config.Address = contact.Address;
            }
            else
            {
                config.Address = detail.AddressInfo?.Address;
            }
            return config;

            // Picks the detail query by customerType: Customer uses RequestCustomerDetail and N
            // uses the terminal detail query. Any other type returns null.
            async Task<CustomerDetailDto> GetCustomerDetailAsync()
            {
                var service = DependencyService.Resolve<Service.Interfaces.ICustomerService>();
                switch (customerType)
                {
                    case BusinessCustomerType.Customer:
                        {
                            return await service.RequestCustomerDetail(id);
                        }
                    case BusinessCustomerType.N:
                        {
                            return await service.QueryDalviTorTerminalDetailAsync(id);
                        }
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Expects the sender to be a StackLayout two levels below a ViewCell and forces that cell
        /// to re-measure after its content folds or unfolds. With any other tree shape the
        /// null-conditional chain makes this do nothing.
        /// </summary>
        private void FoldToggled(object sender, EventArgs args)
        {
            ((sender as StackLayout)?.Parent?.Parent as ViewCell)?.ForceUpdateSize();
        }

        /// <summary>
        /// The view model invokes this with the requested visibility. Being async void, any
        /// exception from the popup calls is not returned to the caller.
        /// </summary>
        private async void OnFilterToggled(bool isVisible)
        {
            if (isVisible)
            {
                // Loads the last query into the filter view model before the page is built, so the
                // popup opens with the previous criteria.
                viewModel.FilterViewModel.SetWithLastQuery();
                // Opens SedoFilterPage below filterView, passing the view model's LandscapeControl
                // along with the display options.
                await Application.Current.MainPage.ShowAsDownAsync(
                    filterView,
                    new SedoFilterPage(viewModel.FilterViewModel),
                    true,
                    48d,
                    viewModel.LandscapeControl
                );
                isFilterVisible = true;
            }
            else if (isFilterVisible)
            {
                // Pops only a popup this view opened. A hide request while none is open leaves the
                // navigation stack unchanged.
                await NavigationHelper.PopPopupAsync();
                isFilterVisible = false;
            }
        }
    }
}

/*
 * Builds the order list's floating action menu and drives its filter popup. When a new
 * OrderListViewModel is bound, the view takes over the view model's filter-toggle callback and
 * adds one menu entry for each kind of order the user may create and the configured customer type
 * allows. Each entry does one of three things: it stops with an alert, it opens SubmitConfirmPage
 * directly with a BillConfig from GetFbBillConfigAsync or GetCpBillConfigAsync, or it opens
 * CreatePage. OnFilterToggled shows and dismisses the filter popup and records in _isFilterVisible
 * whether this view opened it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Component.Widget;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Implements.Remote;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MenuItem = LanvoBex.Mobile.Core.Controls.MenuItem;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListView : FloatingActionLayout
    {
        /// <summary>
        /// Set after the filter popup has been shown and cleared after it is popped, so a hide
        /// request while it is false does nothing.
        /// </summary>
        private bool _isFilterVisible;
        /// <summary>
        /// The view model that was last wired up; OnBindingContextChanged compares against it so
        /// rebinding the same instance does not rebuild the menu or reassign the callback.
        /// </summary>
        private OrderListViewModel viewModel;
        public OrderListView()
        {
            InitializeComponent();
            // On iOS the list height is fixed to the screen height in device-independent units:
            // pixel height divided by density, e.g. 2532 px at density 3 gives 844.
            if (Device.RuntimePlatform == Device.iOS)
            {
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A BindingContext of another type, or the same instance again, leaves the callback
            // and the menu untouched.
            if (BindingContext is OrderListViewModel viewModel && viewModel != this.viewModel)
            {
                this.viewModel = viewModel;
                // The view model calls back through this delegate to show or hide the filter
                // popup.
                viewModel.OnFilterToggled = OnFilterToggled;
                var menuItems = new List<MenuItem>();
                // Each entry needs its create permission and either no Config or a configured
                // customer type of the matching kind, so with a null Config both entries can
                // appear.
                if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Order.Function.FbCreate))
                {
                    if (viewModel.Config == null || viewModel.Config.CustomerType.IsFbCustomer())
                        menuItems.Add(new MenuItem
                        {
                            Text = "餐饮",
                            ImageSource = "ICON_FB_TAB_CHECKED",
                            ClickFunc = async () =>
                            {
                                try
                                {
                                    // A CompanyId of 1 or less is refused with an alert before
                                    // anything is loaded, unless the customer is a subsidiary
                                    // customer.
                                    if (PreferenceService.CompanyId <= 1 && !viewModel.IsSubsidiaryCustomer)
                                    {
                                        await UserDialogs.Instance.AlertAsync("集团人员仅允许为营业所客户下单");
                                        return;
                                    }
                                    // With a known non-subsidiary customer, the create page is
                                    // skipped: the config is built from that customer's detail and
                                    // the confirm page opens directly. The customer type falls
                                    // back to Fb when Config is null.
                                    if ((viewModel.CustomerId ?? 0) > 0 && !viewModel.IsSubsidiaryCustomer)
                                    {
                                        var config = await GetFbBillConfigAsync((viewModel.CustomerId ?? 0), viewModel.Config?.CustomerType ?? BusinessCustomerType.Fb);
                                        await NavigationHelper.PushPageAsync(() => new SubmitConfirmPage(viewModel.IsLocal, config.CustomerId, config, config.DistributorId), false);
                                        return;
                                    }
                                    // Otherwise (no customer id, or a subsidiary customer) the
                                    // create page opens with the customer id and the subsidiary
                                    // flag passed through.
                                    await NavigationHelper.PushPageAsync(() => new CreatePage(viewModel.IsLocal, viewModel.CustomerId, viewModel.IsSubsidiaryCustomer, BusinessCustomerType.Fb), true);
                                }
                                catch (CaltaRo1Exception exception)
                                {
                                    // Both catch branches log the exception and show its prompt
                                    // message as a bottom toast, so failures from loading or
                                    // navigation end here instead of escaping the async click
                                    // delegate.
                                    exception.Track();
                                    UserDialogs.Instance.Toast(exception.GetPromptMessage(), ToastPosition.Bottom);
                                }
                                catch (Exception exception)
                                {
                                    exception.Track();
                                    var message = exception.GetPromptMessage();
                                    UserDialogs.Instance.Toast(message, ToastPosition.Bottom);
                                }
                            }
                        });

                }

                if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Order.Function.CpCreate))
                    if (viewModel.Config == null || viewModel.Config.CustomerType.IsCpCustomer())
                        menuItems.Add(new MenuItem
                        {
                            Text = "消费品",
                            ImageSource = "ICON_CP_TAB_CHECKED",
                            ClickFunc = async () =>
                            {
                                try
                                {
                                    // Unlike the first entry, this check ignores
                                    // IsSubsidiaryCustomer: any CompanyId of 1 or less is refused.
                                    if (PreferenceService.CompanyId <= 1)
                                    {
                                        await UserDialogs.Instance.AlertAsync(Resource.Common_Message_OnlyDistributorAllowed);
                                        return;
                                    }
                                    if ((viewModel.CustomerId ?? 0) > 0 && !viewModel.IsSubsidiaryCustomer)
                                    {
                                        var config = await GetCpBillConfigAsync((viewModel.CustomerId ?? 0));
                                        await NavigationHelper.PushPageAsync(() => new SubmitConfirmPage(viewModel.IsLocal, config.CustomerId, config, config.DistributorId), false);
                                        return;
                                    }

                                    // For subsidiary customers the id is replaced with null, and
                                    // the subsidiary flag is always false here, so the create page
                                    // starts without a preselected customer.
                                    await NavigationHelper.PushPageAsync(() => new CreatePage(viewModel.IsLocal, viewModel.IsSubsidiaryCustomer ? null : viewModel.CustomerId, false, BusinessCustomerType.Cp), true);
                                }
                                catch (CaltaRo1Exception exception)
                                {
                                    exception.Track();
                                    UserDialogs.Instance.Toast(exception.GetPromptMessage(), ToastPosition.Bottom);
                                }
                                catch (Exception exception)
                                {
                                    exception.Track();
                                    var message = exception.GetPromptMessage();
                                    UserDialogs.Instance.Toast(message, ToastPosition.Bottom);
                                }
                            }
                        });
                // The whole collection is replaced rather than edited; with neither permission the
                // menu is set to an empty collection.
                Menus = new System.Collections.ObjectModel.ObservableCollection<MenuItem>(menuItems);
            }
        }

        /// <summary>
        /// Builds a Cp order configuration from the detail of the resolved terminal customer, and
        /// returns null when that detail is null.
        /// </summary>
        private static async Task<BillConfig> GetCpBillConfigAsync(long id)
        {
            var detail = await GetCpDetailProd();
            if (detail is null)
            {
                return null;
            }
            // Delivery contact, address and branch come from the detail, and bill and delivery
            // type use fixed codes. SaleType falls back to SellNow when the credit sale type is
            // missing or empty. EmpId prefers valid relations, then default ones: with an invalid
            // default and a valid non-default, the valid one wins. With no relations it is 0.
            var config = new BillConfig
            {
                OrderType = OrderTypeEnum.XXX,
                CustomerId = detail.Id,
                Address = detail.DeliveryAddress,
                Contact = detail.DeliveryContactor,
                DistributorId = detail.DistributorId,
                ChannelTypeId = detail.CustChannelTypeId,
                Name = detail.Name,
                BillType = "101",
                BillTypeName = "正常销售",
                CompanyId = detail.CompanyId,
                ContactId = detail.DeliveryAddressId,
                DeliveryType = "DG",
                DeliveryTypeName = "送货",
                PhoneNumber = detail.DeliveryTelephone,
                SaleType = Check.Ensure(detail.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                PurchaseDate = DateTime.Today,
                CompanyBranchId = detail.BranchId,
                BranchId = detail.BranchId,
                BranchName = detail.BranchName,
                BussinessLineId = (long)BusinessLineEnum.Cp,
                IsSubsidiaryCustomer = false,
                EmpId = detail.CustomerEmployeesRels.OrderByDescending(t => t.IsValid).ThenByDescending(t => t.IsDefault).FirstOrDefault()?.EmpId ?? 0,
                BusinessLine = BusinessLineEnum.BlXXXX_CP,
                SettleCustId = detail.SettleCustId
            };
            // The display name is looked up only after SaleType has been settled, fallback
            // included.
            config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);
            return config;

            // Decides which customer id to fetch and through which service.
            async Task<CustomerCpDto> GetCpDetailProd()
            {
                // Terminal ids go through the injected ICustomerService with no connectivity check
                // beforehand.
                if (CustomerConstants.IsTerminalCustomerId(id))
                {
                    return await DependencyService.Resolve<ICustomerService>().GetCpCustomerAsync(id);
                }
                // All other ids go through a directly created CustomerService, so missing internet
                // access throws a CaltaRo1Exception, which the click handler shows as a toast.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    throw new CaltaRo1Exception("网络连接异常，请检查您的网络配置是否正常。如果问题依然存在，请联系您的网络运营商。");
                }
                var customerService = new CustomerService();
                long terminalId;
                // A standard customer id is mapped to its first linked terminal id, and having no
                // linked terminals throws. Any other id is used as-is.
                if (CustomerConstants.IsStandardCustomerId(id))
                {
                    var terminalIds = await customerService.GetTerminalIdsAsync(id);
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
                return await customerService.GetCpCustomerAsync(terminalId);
            }
        }
        /// <summary>
        /// The detail source depends on the customer type: RequestCustomerDetail for Fb,
        /// QueryDalviTorTerminalDetailAsync for Nfb, and a completed null result for any other
        /// type.
        /// </summary>
        private static async Task<BillConfig> GetFbBillConfigAsync(long id, BusinessCustomerType customerType)
        {
            var detail = await (customerType switch
            {
                BusinessCustomerType.Fb => DependencyService.Resolve<ICustomerService>().RequestCustomerDetail(id),
                BusinessCustomerType.Nfb => DependencyService.Resolve<ICustomerService>().QueryDalviTorTerminalDetailAsync(id),
                _ => Task.FromResult<CustomerDetailDto>(null),
            });
            // Unlike the Cp config, CustomerId is the requested id rather than one read from the
            // detail, and branch id and name come from CompBranchId and CompBranchInfo.
            var config = new BillConfig
            {
                OrderType = OrderTypeEnum.XXX,
                CustomerId = id,
                DistributorId = detail.DistributorId,
                ChannelTypeId = detail.CustChannelTypeId,
                Name = detail.Name,
                BillType = "101",
                BillTypeName = "正常销售",
                BillTypeSubName = "正常销售",
                CompanyId = detail.CompanyId,
                DeliveryType = "DG",
                DeliveryTypeName = "送货",
                SaleType = Check.Ensure(detail.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                PurchaseDate = DateTime.Today,
                CompanyBranchId = detail.CompBranchId,
                BranchId = detail.CompBranchId,
                BranchName = detail.CompBranchInfo?.Name,
                CustContact = detail.CustContact,
                IsSubsidiaryCustomer = false,
                EmpId = detail.CustomerEmployeesRel.OrderByDescending(t => t.IsValid).ThenByDescending(t => t.IsDefault).FirstOrDefault()?.EmpId ?? 0,
                BusinessLine = BusinessLineEnum.BlXXXX_FB,
                BussinessLineId = (long)BusinessLineEnum.Fb,
            };
            // Looks up the display name only after SaleType, including its SellNow fallback, is
            // set.
            config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);
            // The first contact whose address type is not Registered supplies the contact id,
            // name, phone and address.
            var defaultContact = detail.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Registered);
            if (defaultContact is not null)
            {
                config.ContactId = defaultContact.Id;
                config.Contact = defaultContact.CustContactor;
                config.PhoneNumber = defaultContact.ContactTel;
                config.Address = defaultContact.Address;
            }
            else
            {
                // Without such a contact, only the address is filled in, from AddressInfo; the
                // contact id, contact and phone are not set.
                config.Address = detail.AddressInfo?.Address;
            }
            return config;
        }

        /// <summary>
        /// Expects a StackLayout whose grandparent is the row's ViewCell; forcing a size update
        /// lets the list row resize after its content folds or unfolds.
        /// </summary>
        private void FoldToggled(object sender, EventArgs args)
        {
            if (sender is StackLayout stackLayout)
            {
                if (stackLayout?.Parent?.Parent is ViewCell viewCell)
                {
                    viewCell?.ForceUpdateSize();
                }
            }
        }

        /// <summary>
        /// async void because it is assigned as a fire-and-forget callback on the view model; the
        /// awaits only order the flag updates after the popup calls.
        /// </summary>
        private async void OnFilterToggled(bool isVisible)
        {
            if (isVisible)
            {
                // Restores the filter fields from the last query before the popup is shown.
                viewModel.FilterViewModel.SetWithLastQuery();

                var currentY = FilterButton.Y;

                Element currentParent = FilterButton.Parent;
                while (currentParent is VisualElement visualElement)
                {
                    if (visualElement.Y > currentY)
                    {
                        currentY = visualElement.Y;
                    }
                    currentParent = visualElement.Parent;
                }

                // Shows OrderFilterPage dropped down from filterView, bound to the shared
                // FilterViewModel and taking the view model's LandscapeControl. The flag is set
                // only after this call returns.
                await Application.Current.MainPage.ShowAsDownAsync(filterView, new OrderFilterPage(viewModel.FilterViewModel), true, 48, viewModel.LandscapeControl);

                _isFilterVisible = true;
            }
            else if (_isFilterVisible)
            {
                // Pops the popup with animation, then clears the flag so a repeated hide request
                // makes no second pop.
                await NavigationHelper.PopPopupAsync(true);
                _isFilterVisible = false;
            }
        }
    }
}

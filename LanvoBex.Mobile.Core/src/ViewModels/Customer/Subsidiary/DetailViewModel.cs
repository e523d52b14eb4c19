/*
 * Drives the actions on a subsidiary customer's detail screen: signing in, signing out, creating
 * an order and opening the bill list. Each public action first runs CheckNotAdmin, which shows a
 * toast and stops for admins and for employees outside four allowed types. It then loads the
 * customer by CustomerId through the customer service and pushes a page. Sign-in and sign-out also
 * read the employee's latest sign record for today, so a visit must be signed out before a new
 * sign-in and signed in before a sign-out. Callers set CustomerId and the OnSignedIn/OnSignedOut
 * callbacks, which are handed to the pushed pages, and exceptions are passed to Track instead of
 * being shown.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class DetailViewModel : WebContentViewModel
    {
        /// <summary>
        /// Both services are resolved from the Xamarin.Forms DependencyService once, when the view
        /// model is constructed.
        /// </summary>
        private readonly ICustomerService _customerService = DependencyService.Resolve<ICustomerService>();
        private readonly IVisitService _visitService = DependencyService.Resolve<IVisitService>();

        /// <summary>
        /// Every action loads the customer with this id, so it must be set before any of them runs.
        /// </summary>
        internal long CustomerId { get; set; }
        /// <summary>
        /// 签到成功回调
        /// </summary>
        internal Func<Task> OnSignedIn { get; set; }
        /// <summary>
        /// 签退成功回调
        /// </summary>
        internal Func<Task> OnSignedOut { get; set; }

        public async Task GotoSignIn()
        {
            // The role check runs before any service call, so rejected users trigger no network
            // work.
            if (!CheckNotAdmin())
            {
                return;
            }

            try
            {
                // Passing 0 instead of CustomerId widens the query to the employee's latest record
                // across all customers, so an open visit anywhere blocks a new sign-in.
                var lastSignIn = await _visitService.QuerySubsidiaryCustomerLastSignAsync(0, PreferenceService.EmployeeId, DateTime.Today);

                if (lastSignIn != null && lastSignIn.IsSignOutAlready == false)
                {
                    // An open visit on another customer gets a toast naming that customer, while
                    // one on this customer gets a generic message; both cases return without
                    // navigating.
                    if (lastSignIn.CustId != CustomerId)
                    {
                        DialogService.Toast($"还未对客户{lastSignIn.CustName}签退，请先签退");
                        return;
                    }

                    if (lastSignIn.CustId == CustomerId)
                    {
                        DialogService.Toast($"还未对当前客户签退，请先签退");
                        return;
                    }
                }

                var customer = await _customerService.GetSubsidiaryCustomerAsync(CustomerId);

                // The page calls this lambda after a successful sign-in, and a null OnSignedIn is
                // tolerated by the null-conditional call.
                await NavigationHelper.PushPageAsync(new SignInPage(customer, BusinessCustomerType.Subsidiary, () =>
                {
                    OnSignedIn?.Invoke();
                }));
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        public async Task GotoSignOut(IDictionary<string, string> args)
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            try
            {
                #region 验证数据

                // This query is scoped to CustomerId, so only an open sign-in on this customer
                // allows a sign-out.
                var lastSignIn = await _visitService.QuerySubsidiaryCustomerLastSignAsync(CustomerId, PreferenceService.EmployeeId, DateTime.Today);

                // A missing record or one already signed out means there is no visit to close, so
                // the user is told to sign in first.
                if (lastSignIn == null || lastSignIn.IsSignOutAlready)
                {
                    DialogService.Toast($"未签到，请先签到");
                    return;
                }

                #endregion 验证数据

                var customer =
                    await _customerService.GetSubsidiaryCustomerAsync(CustomerId);

                // lastSignIn.Id identifies the visit record to close, and DateTime.Now stands in
                // when the record has no sign-in time.
                var page = new SignOutPage(customer, lastSignIn.SignInTime ?? DateTime.Now, lastSignIn.Id,
                    BusinessCustomerType.Subsidiary, () => OnSignedOut?.Invoke(), true);

                await NavigationHelper.PushPageAsync(page);
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        public async Task CreateSedo()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            try
            {
                var customer = await _customerService.GetSubsidiaryCustomerAsync(CustomerId);
                // A null customer ends the action silently, with no sheet shown.
                if (customer == null) return;

                // orders and options are parallel lists: the position the sheet reports picks the
                // action at the same index, so 0 allocates to a distributor through CreateBill and
                // 1 creates a virtual order.
                List<string> orders = new List<string>();
                List<Action> options = new List<Action>();
                orders.Add("分配至经销商");
                orders.Add("仅餐饮标准门店下单");
                options.Add(() => { CreateBill(customer); });
                options.Add(() => CreateVirtualOrder(customer));
                await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null,
                    orders, (position) => options[position]?.Invoke()));


            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        public async Task GotoOrderList()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            try
            {
                var customer = await _customerService.GetSubsidiaryCustomerAsync(CustomerId);
                if (customer == null) return;

                var param = new CreatOrderConfig
                {
                    CustomerId = customer.Id,
                    DistributorId = customer.DistributorId,
                    CompanyId = customer.CompanyId,
                    CustomerType = BusinessCustomerType.Subsidiary,
                    CustomerName = customer.Name,
                    IsSubsidiaryCustomerAllocated = customer?.SubsidiaryCustomerCustRels != null && customer.SubsidiaryCustomerCustRels.Count > 0,
                };
                await NavigationHelper.PushPageAsync(new CustomerBillsPage(param));
            }
            catch (Exception e)
            { e.Track(); }
        }

        /// <summary>
        /// Invoked from the bottom-sheet choice; the method is static and uses only the customer
        /// passed in.
        /// </summary>
        internal static async void CreateVirtualOrder(SubsidiaryCustomerDto customer)
        {
            await VirtualOrderPage.Create(customer.CustomerId, customer.CustomerName, BusinessLineEnum.自定义渠道商超, null);
        }

        private async void CreateBill(SubsidiaryCustomerDto customer)
        {
            // Allocating to a distributor needs at least one customer relation; otherwise a toast
            // is shown and no page opens.
            if (customer.SubsidiaryCustomerCustRels == null || customer.SubsidiaryCustomerCustRels.Count == 0)
            { DialogService.Toast($"未分配客户，请先分配客户"); return; }
            await NavigationHelper.PushPageAsync(new CreatePage(false, customer.CustomerId, true, BusinessCustomerType.Distribution));
        }

        /// <summary>
        /// 检查是否可以操作
        /// </summary>
        /// <returns></returns>
        private bool CheckNotAdmin()
        {
            // The admin test comes first, so an admin who also has an allowed employee type still
            // gets the admin message.
            if (PreferenceService.IsAdmin)
            {
                DialogService.Toast($"您是管理员，不能进行此操作");
                return false;
            }

            // Any one of these four flags is enough to pass.
            if (!(PreferenceService.IsSubsidiaryEmployeeType || PreferenceService.IsWholesaleMarketEmployeeType ||
                PreferenceService.IsOtherEmployeeType || PreferenceService.IsProductSalesStaff))
            {
                DialogService.Toast($"您没有操作权限");
                return false;
            }

            return true;
        }
    }
}

/*
 * Defines the action buttons on a subsidiary customer's detail page. The base class follows the
 * parent's SubsidiaryCustomerChanged event to keep Customer current. It also offers CheckNotAdmin,
 * which shows a toast and refuses for admins and for users who are not subsidiary employees. Each
 * button's OnItemClick runs that check, then its own preconditions, then navigates to the next
 * page: fast ordering, pre-sale order, order management, starting a visit by sign-in, or filling
 * in a visit. The sign-in and fill-in buttons read sign-in state held by the parent view model.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Visit;
using Xamarin.Forms;
using PurchaseCreatePage = LanvoBex.Mobile.Core.Views.Purchase.CreatePage;
using SalesCreatePage = LanvoBex.Mobile.Core.Views.Sales.CreatePage;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;

public class SubsidiaryCustomerDetailButtonModel : CustomerDetailButtonModel<SubsidiaryCustomerDetailViewModel>
{
    public SubsidiaryCustomerDetailButtonModel(SubsidiaryCustomerDetailViewModel parent, string text, ImageSource? iconSource, ImageSource? flagIconSource = null)
        : base(parent, text, iconSource, flagIconSource)
    {
        // Customer stays null until the parent raises this event, so the order buttons return
        // early if clicked before then.
        parent.SubsidiaryCustomerChanged += OnCustomerChanged;
    }

    public SubsidiaryCustomerDto Customer { get; set; }
    public virtual void OnCustomerChanged(object sender, SubsidiaryCustomerDto subsidiaryCustomer)
    {
        Customer = subsidiaryCustomer;
    }

    /// <summary>
    /// Returns true only for a user who is not an admin and is of subsidiary employee type. The
    /// admin check runs first, so an admin who is also of that type sees the admin message.
    /// </summary>
    protected bool CheckNotAdmin()
    {
        if (PreferenceService.IsAdmin)
        {
            DialogService.Toast("您是管理员，不能进行此操作");
            return false;
        }
        if (!PreferenceService.IsSubsidiaryEmployeeType)
        {
            DialogService.Toast("您不是营业所业务员，不能进行此操作");
            return false;
        }
        return true;
    }
}

internal class FastCreateSedoModel : SubsidiaryCustomerDetailButtonModel
{
    public FastCreateSedoModel(SubsidiaryCustomerDetailViewModel parent)
        : base(parent, Resource.FastPlaceOrder, "ICON_FAST_PLACEORDER")
    {
    }

    public override async void OnItemClick()
    {
        if (!CheckNotAdmin())
        {
            return;
        }
        if (Customer == null)
        {
            return;
        }
        var items = new System.Collections.Generic.List<string>();
        var options = new System.Collections.Generic.List<System.Action>();
        items.Add("分配至经销商");
        items.Add("仅营业所下单");
        options.Add(ToSedoBillAsync);
        options.Add(ToVirtualOrderAsync);
        // The picked position indexes options in the same order as items: 0 runs ToSedoBillAsync
        // and 1 runs ToVirtualOrderAsync. The two lists must stay aligned.
        void ItemClick(int position)
        {
            var option = options[position];
            option?.Invoke();
        }
        await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, items, callback: ItemClick));
    }

    private async void ToVirtualOrderAsync()
    {
        // The virtual order uses the parent's CustomerId and customer name with the B2B_V business
        // line, and does not check assigned customers.
        await VirtualOrderPage.Create(ParentViewModel.CustomerId, ParentViewModel.SubsidiaryCustomer?.CustomerName, BusinessLineEnum.GARTEDOR_BL_B2B_V, null);
    }

    private async void ToSedoBillAsync()
    {
        // A sales bill needs at least one assigned customer relation. Otherwise a toast asks the
        // user to assign a customer first.
        if (Customer.SubsidiaryCustomerCustRels == null || Customer.SubsidiaryCustomerCustRels.Count == 0)
        {
            DialogService.Toast("未分配客户，请先分配客户");
            return;
        }
        await NavigationHelper.PushPageAsync(new SalesCreatePage(false, customerId: ParentViewModel.CustomerId, isSubsidiaryCustomer: true));
    }
}

internal class FastCreateOrderModel : SubsidiaryCustomerDetailButtonModel
{
    public FastCreateOrderModel(SubsidiaryCustomerDetailViewModel parent)
        : base(parent, "预售订单", "ICON_SALE_ORDER")
    {
    }

    public override async void OnItemClick()
    {
        if (!CheckNotAdmin())
        {
            return;
        }
        if (Customer == null)
        {
            return;
        }
        // A pre-sale order has the same requirement: at least one assigned customer relation.
        if (Customer.SubsidiaryCustomerCustRels == null || Customer.SubsidiaryCustomerCustRels.Count == 0)
        {
            DialogService.Toast("未分配客户，请先分配客户");
            return;
        }
        await NavigationHelper.PushPageAsync(new PurchaseCreatePage(false, customerId: ParentViewModel.CustomerId, isSubsidiaryCusotmer: true));
    }
}

internal class OrderManageModel : SubsidiaryCustomerDetailButtonModel
{
    public OrderManageModel(SubsidiaryCustomerDetailViewModel parent)
        : base(parent, Resource.OrderManage, "ICON_ORDER_MANAGE")
    {
    }

    public override async void OnItemClick()
    {
        // A null Customer does not stop this button. The config then gets a null id and name, and
        // IsSubsidiaryCustomerAllocated is false.
        if (CheckNotAdmin())
        {
            CreatOrderConfig config = new CreatOrderConfig
            {
                CustomerId = Customer?.Id,
                CustomerType = BusinessCustomerType.Subsidiary,
                CustomerName = Customer?.Name,
                IsSubsidiaryCustomerAllocated = Customer?.SubsidiaryCustomerCustRels != null && Customer.SubsidiaryCustomerCustRels.Count > 0
            };
            await NavigationHelper.PushPageAsync(new CustomerBillsPage(config));
        }
    }
}

internal class SignInModel : SubsidiaryCustomerDetailButtonModel
{
    public SignInModel(SubsidiaryCustomerDetailViewModel parent)
        : base(parent, Resource.StartVisit, "ICON_BEGIN_VISIT", "ICON_SIGIN")
    {
        // The flag icon shows when this customer's last sign-in reports IsSignInAlready. Null info
        // hides it.
        parent.CustomerLastSignInChanged += delegate (object sender, SignInQueryRetDto lastSignIn)
        {
            IsFlagIconVisible = lastSignIn?.IsSignInAlready ?? false;
        };
    }

    public override async void OnItemClick()
    {
        if (!CheckNotAdmin())
        {
            return;
        }
        // Blocks a sign-in while the user is still signed in, without signing out, at a different
        // customer.
        if (ParentViewModel.GlobalLastSignInInfo != null && ParentViewModel.GlobalLastSignInInfo.CustId != ParentViewModel.CustomerId
            && ParentViewModel.GlobalLastSignInInfo.IsSignInAlready && !ParentViewModel.GlobalLastSignInInfo.IsSignOutAlready)
        {
            DialogService.Toast("还未对客户" + ParentViewModel.GlobalLastSignInInfo.CustName + "签退，请先签退");
            return;
        }
        // Blocks a second sign-in at this customer until the open one is signed out.
        if (ParentViewModel.CustomerLastSignInInfo != null && ParentViewModel.CustomerLastSignInInfo.IsSignInAlready && !ParentViewModel.CustomerLastSignInInfo.IsSignOutAlready)
        {
            DialogService.Toast("未签退，请先签退");
            return;
        }
        // After signing in, the last sign-in and the visit dates are refreshed. The visit records
        // are reloaded only when the selected date is today, compared by date alone.
        await NavigationHelper.PushPageAsync(new SignInPage(ParentViewModel.SubsidiaryCustomer, BusinessCustomerType.Subsidiary, delegate
        {
            ParentViewModel.RequestCustomerLastSignInInfoAsync();
            ParentViewModel.RequestVisitDatesAsync();
            if (new System.DateTime(ParentViewModel.SelectDate.Year, ParentViewModel.SelectDate.Month, ParentViewModel.SelectDate.Day) == System.DateTime.Today)
            {
                ParentViewModel.RequestVisitRecordsAsync(System.DateTime.Today);
            }
        }));
    }
}

internal class FillInVisitModel : SubsidiaryCustomerDetailButtonModel
{
    public FillInVisitModel(SubsidiaryCustomerDetailViewModel parent)
        : base(parent, Resource.VisitFillIn, "ICON_VISIT_CHECK")
    {
    }

    public override async void OnItemClick()
    {
        if (!CheckNotAdmin())
        {
            return;
        }
        // Needs a sign-in at this customer. Sign-out state is not checked, so the fill-in is still
        // allowed after signing out.
        if (ParentViewModel.CustomerLastSignInInfo == null || !ParentViewModel.CustomerLastSignInInfo.IsSignInAlready)
        {
            DialogService.Toast("你还未签到，请先签到");
            return;
        }
        await NavigationHelper.PushPageAsync(new CKAVisitInfoFillinPage(ParentViewModel.CustomerId, ParentViewModel.Name, string.Empty, BusinessCustomerType.Subsidiary));
    }
}

/*
 * Defines the buttons on a subsidiary customer's detail screen, each a subclass of
 * SubsidiaryCustomerDetailButtonModel built from the parent view model, a label, an icon key and
 * an optional flag icon. A click runs guard checks against the parent's state, mainly
 * CheckNotAdmin and the customer's last sign-in record. When a guard fails it shows a toast and
 * stops; otherwise it pushes a page through NavigationHelper. Some pages receive a callback that
 * asks the parent to reload its data. The flag icon marks state such as a finished sign-out or
 * unread visit comments.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Visit;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    /// <summary>
    /// Ends a visit: keeps its flag icon in step with the parent's last sign-in for this customer
    /// and opens the sign-out page when that sign-in is still open.
    /// </summary>
    class SignOutModel : SubsidiaryCustomerDetailButtonModel
    {
        public SignOutModel(SubsidiaryCustomerDetailViewModel parent) : base(parent, Localizations.Resource.EndVisit, "ICON_END_VISIT", "ICON_SIGIN")
        {
            // Runs whenever the parent reports a last sign-in; a null record hides the flag
            // because the null-conditional yields null and ?? falls back to false.
            ParentViewModel.CustomerLastSignInChanged += (obj, lastSignIn) =>
            {
                this.IsFlagIconVisible = lastSignIn?.IsSignOutAlready ?? false;
            };
        }

        public override async void OnItemClick()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            // Blocks signing out here while a different customer still has an open sign-in,
            // meaning the global record has another CustId, is signed in and is not yet signed
            // out. The toast names that customer.
            if (ParentViewModel.GlobalLastSignInInfo != null
                && ParentViewModel.GlobalLastSignInInfo.CustId != ParentViewModel.CustomerId
                && ParentViewModel.GlobalLastSignInInfo.IsSignInAlready
                && !ParentViewModel.GlobalLastSignInInfo.IsSignOutAlready)
            {
                DialogService.Toast($"还未对客户{ParentViewModel.GlobalLastSignInInfo.CustName}签退，请先签退");
                return;
            }
            // Requires an open sign-in for this customer. A missing record, one never signed in,
            // or one with both IsSignInAlready and IsSignOutAlready true all get the sign-in-first
            // toast.
            if (ParentViewModel.CustomerLastSignInInfo == null || !ParentViewModel.CustomerLastSignInInfo.IsSignInAlready || (ParentViewModel.CustomerLastSignInInfo.IsSignInAlready && ParentViewModel.CustomerLastSignInInfo.IsSignOutAlready))
            {
                DialogService.Toast("未签到，请先签到");
                return;
            }
            // A missing SignInTime falls back to the current time. The callback reloads the
            // sign-in record and visit dates, and reloads visit records only when the selected
            // date is today. Rebuilding SelectDate from year, month and day drops its time part,
            // so 15:30 today still equals DateTime.Today.
            await NavigationHelper.PushPageAsync(new SignOutPage(ParentViewModel.SubsidiaryCustomer, ParentViewModel.CustomerLastSignInInfo.SignInTime ?? DateTime.Now, ParentViewModel.CustomerLastSignInInfo.Id, BusinessCustomerType.Subsidiary, () =>
            {
                ParentViewModel.RequestCustomerLastSignInInfoAsync();
                ParentViewModel.RequestVisitDatesAsync();
                if (new DateTime(ParentViewModel.SelectDate.Year, ParentViewModel.SelectDate.Month, ParentViewModel.SelectDate.Day) == DateTime.Today)
                {
                    ParentViewModel.RequestVisitRecordsAsync(DateTime.Today);
                }
            }, true));
        }
    }
    /// <summary>
    /// Opens the competing product list for this customer after the admin check and has no flag
    /// icon.
    /// </summary>
    class FillinCompetiveModel : SubsidiaryCustomerDetailButtonModel
    {
        public FillinCompetiveModel(SubsidiaryCustomerDetailViewModel parent) : base(parent, Localizations.Resource.FillinCompetionProduct, "ICON_FILLIN_COMPETION", null)
        {

        }

        public override async void OnItemClick()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            await NavigationHelper.PushPageAsync(new CompetingProductListPage(ParentViewModel.Name, this.ParentViewModel.CustomerId, BusinessCustomerType.Subsidiary));
        }
    }

    public class SampleFillModel : SubsidiaryCustomerDetailButtonModel
    {
        public SampleFillModel(SubsidiaryCustomerDetailViewModel parent) : base(parent, "试样填写", "customerdetail_sampleFill", null)
        {

        }

        public override async void OnItemClick()
        {
            // Needs a sign-in record that is signed in. Unlike the sign-out button, a record that
            // is already signed out still passes.
            if (ParentViewModel.CustomerLastSignInInfo == null || !ParentViewModel.CustomerLastSignInInfo.IsSignInAlready)
            {
                DialogService.Toast("你还未签到，请先签到");
                return;
            }
            await NavigationHelper.PushPageAsync(new SampleFillPage(ParentViewModel.CustomerId, ParentViewModel.Name, null, BusinessCustomerType.Subsidiary));
        }
    }
    class FillinActiveModel : SubsidiaryCustomerDetailButtonModel
    {
        public FillinActiveModel(SubsidiaryCustomerDetailViewModel parent) : base(parent, Localizations.Resource.ClientActive, "ICON_CLIENT_ACTIVE", null)
        {

        }

        public override async void OnItemClick()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            if (ParentViewModel.CustomerLastSignInInfo == null || !ParentViewModel.CustomerLastSignInInfo.IsSignInAlready)
            {
                DialogService.Toast("你还未签到，请先签到");
                return;
            }
            // A null SubsidiaryCustomer counts as not a marketing department, so the page opens
            // with the Terminal channel, while a marketing department gets Distributor. The
            // sign-in's SignInKey is passed to the page.
            bool isMarketingDepartment = ParentViewModel.SubsidiaryCustomer?.IsMarketingDepartment ?? false;
            await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(ParentViewModel.CustomerId, ParentViewModel.Name, MajorCustomerType.Subsidiary, isMarketingDepartment ? ActiveChannelType.Distributor : ActiveChannelType.Terminal, null, null, ParentViewModel.CustomerLastSignInInfo.SignInKey));
        }
    }
    class VisitDetailModel : SubsidiaryCustomerDetailButtonModel
    {
        /// <summary>
        /// Optional action supplied by the creator to clear an unread count kept outside this
        /// button.
        /// </summary>
        Action ClearUnreadCallback { get; }
        public VisitDetailModel(SubsidiaryCustomerDetailViewModel parent, int unreadCount, Action clearUnreadCallback = null) : base(parent, Localizations.Resource.VisitCheck, "ICON_VISIT_CHECK", BadgeHelper.Current.DefaultIcon)
        {
            // The flag shows when unreadCount is above zero: 3 shows it, and 0 or a negative value
            // hides it.
            IsFlagIconVisible = unreadCount > 0;
            ClearUnreadCallback = clearUnreadCallback;
        }

        public override async void OnItemClick()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            // Not awaited, so the page push goes ahead while the unread comments are being
            // cleared.
            ClearUnreadAsync();
            await NavigationHelper.PushPageAsync(new SubsidiaryCustomerVisitActiveDetailPage(ParentViewModel.CustomerId));
        }

        async void ClearUnreadAsync()
        {
            // Does nothing while the flag is hidden, so a button with no unread comments makes no
            // service call. The local callback runs before the server request, and any exception
            // from that request is caught and dropped.
            if (IsFlagIconVisible)
            {
                ClearUnreadCallback?.Invoke();
                try
                {
                    await ParentViewModel.CustomerService.ClearSubsidiaryVisitUnreadCommentAsync(ParentViewModel.CustomerId);
                }
                catch (Exception)
                {
                }
            }
        }
    }
    class DispatchDistributorModel : SubsidiaryCustomerDetailButtonModel
    {
        public DispatchDistributorModel(SubsidiaryCustomerDetailViewModel parent) : base(parent, Localizations.Resource.TextDispatchCustomer, "ICON_DISPATCH_DISTRIBUTOR", null)
        {

        }

        public override async void OnItemClick()
        {
            if (!CheckNotAdmin())
            {
                return;
            }

            // The callback handed to the page reloads the subsidiary customer in the parent.
            await NavigationHelper.PushPageAsync(new AddSubsidiaryDistributorPage(ParentViewModel.CustomerId, () => 
            {
                ParentViewModel.GetSubsidiaryCustomerAsync();
            }));
        }
    }
}

/*
 * Menu entries for a customer detail screen, each a CustomerDetailSelection that supplies a label,
 * an icon resource name and an OnGotoPage handler that runs when the entry is tapped. Some entries
 * push a page directly using the customer id. Others (information collection, sales standard, shop
 * code) run an Action delegate assigned by their owner. The collection and sales-standard entries
 * first require the customer to be signed in and not yet signed out. The promotion entry copies
 * the customer id when it is constructed, while the others keep their parent and read from it only
 * when tapped.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Map;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Zalnotix;
using LanvoBex.Mobile.Core.Views.Promotion;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CpPromotionActivity : CustomerDetailSelection
    {
        /// <summary>
        /// Copied from the parent at construction, so a later change of the parent's CustomerId
        /// does not reach this entry.
        /// </summary>
        readonly long _customerId;
        readonly int _shopType;

        public CpPromotionActivity(CpCustomerDetailViewModel parent)
        {
            _customerId = parent.CustomerId;
            _shopType = (int)parent.BusinessCustomerType;
        }

        public override string Text => "促销活动";

        public override string IconSource => nameof(DataResource.Icon_promotion);

        public override async void OnGotoPage()
        {
            // OnGotoPage is async void, so the selection list cannot await this push; it only
            // starts navigation to the activity list for the stored id.
            await NavigationHelper.PushPageAsync(new ShopActivityListPage(_customerId));
        }
    }

    public class CpActivateZalnotix : CustomerDetailSelection
    {
        public CpActivateZalnotix(CpCustomerDetailViewModel parent)
        {
            cpParent = parent;
        }

        public override string Text => "激活丰厨";

        public override string IconSource => nameof(DataResource.ICON_ACTIVATE_ZALNOTIX);

        public override async void OnGotoPage()
        {
            // The null-conditional passes a null id when no parent was given, rather than
            // throwing.
            await NavigationHelper.PushPageAsync(new ZalnotixWebPage(WebControlType.Customer, cpParent?.CustomerId));
        }
    }

    public class CpInfoCollect : CustomerDetailSelection
    {
        public CpInfoCollect(CpCustomerDetailViewModel parent)
        {
            cpParent = parent;
        }

        public override string Text => "信息采集";

        public override string IconSource => nameof(DataResource.Icon_InformationCollection);

        /// <summary>
        /// Assigned by the owner of this entry; when left null, a tap passes the sign-in checks and
        /// then does nothing.
        /// </summary>
        public Func<Task> Action { get; set; }

        public override async void OnGotoPage()
        {
            // Two gates: the customer must be signed in, and the sign-in record must carry no
            // sign-out time. With a null CustomerSignInfo the lifted comparison is false, so the
            // second gate passes; a recorded sign-out time is later than DateTime.MinValue and
            // shows the same sign-in toast.
            if (!cpParent.CheckIsCustomerSignIn())
            {
                DialogService.Toast("请先进行签到");
                return;
            }

            if (cpParent.CustomerSignInfo?.SignOutTime > DateTime.MinValue)
            {
                DialogService.Toast("请先进行签到");
                return;
            }
            if (Action != null)
                await Action();
        }
    }

    public class FbInfoCollect : CustomerDetailSelection
    {
        public FbInfoCollect(CustomerDetailViewModel parent)
        {
            // Same flow as CpInfoCollect, but bound to a CustomerDetailViewModel through the base
            // Parent member instead of cpParent.
            Parent = parent;
        }

        public override string Text => "信息采集";

        public override string IconSource => nameof(DataResource.Icon_InformationCollection);

        public Func<Task> Action { get; set; }

        public override async void OnGotoPage()
        {
            if (!Parent.CheckIsCustomerSignIn())
            {
                DialogService.Toast("请先进行签到");
                return;
            }

            if (Parent.CustomerSignInfo?.SignOutTime > DateTime.MinValue)
            {
                DialogService.Toast("请先进行签到");
                return;
            }
            if (Action != null)
                await Action();
        }
    }

    public class SalesStandard : CustomerDetailSelection
    {
        public SalesStandard(CpCustomerDetailViewModel parent)
        {
            cpParent = parent;
        }

        public override string Text => "销售标准";

        public override string IconSource => nameof(DataResource.Icon_SalesStandard);

        public Func<Task> Action { get; set; }

        /// <summary>
        /// Guards identical to CpInfoCollect; only the label, icon and delegate differ.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (!cpParent.CheckIsCustomerSignIn())
            {
                DialogService.Toast("请先进行签到");
                return;
            }

            if (cpParent.CustomerSignInfo?.SignOutTime > DateTime.MinValue)
            {
                DialogService.Toast("请先进行签到");
                return;
            }
            if (Action != null)
                await Action();
        }
    }

    public class CustomerCouponSelection : CustomerDetailSelection
    {
        public override string Text => "发优惠券";

        public override string IconSource => nameof(DataResource.ICON_CUSTOMER_COUPON);

        /// <summary>
        /// Typed as CustomerDetailViewModelBase, so any detail view model deriving from it can be
        /// passed in.
        /// </summary>
        CustomerDetailViewModelBase Viewmodel { get; }

        public CustomerCouponSelection(CustomerDetailViewModelBase model)
        {
            Viewmodel = model;
        }

        public override async void OnGotoPage()
        {
            // The page is built by a factory lambda, so CustomerId and Name are read from the view
            // model when the helper invokes it, not when this entry was created.
            await NavigationHelper.PushPageAsync(() => new CouponListPage(Viewmodel.CustomerId, Viewmodel.Name));
        }
    }

    public class ShopQRCode : CustomerDetailSelection
    {
        public override string Text => "店铺码";

        public override string IconSource => nameof(DataResource.icon_shopQrcode);

        /// <summary>
        /// This entry has no parent and no sign-in check; all behavior comes from this delegate,
        /// and a null delegate makes the tap a no-op.
        /// </summary>
        public Func<Task> Action { get; set; }

        public override async void OnGotoPage()
        {
            if (Action != null)
            {
                await Action();
            }
        }
    }

}

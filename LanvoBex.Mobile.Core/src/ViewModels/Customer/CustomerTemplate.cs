/*
 * Menu entries for customer detail screens. Each entry is a small view model with a label, an
 * icon, an unread badge and a tap handler. The abstract base supplies GotoCommand, which ignores
 * taps while Loading is true and otherwise calls the subclass's OnGotoPage. Most entries reach
 * their owner through Parent, a CustomerDetailViewModel. The Cp-prefixed entries use cpParent, a
 * CpCustomerDetailViewModel. Only ActivateZalnotix and CpFastPlaceOrder set their parent in the
 * constructor; for the rest, the owner must assign the parent and any Action or Goto delegate
 * before the entry is tapped.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Zalnotix;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross.IoC;
using NativeMedia;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class ActivateZalnotix : CustomerDetailSelection
    {
        public ActivateZalnotix(CustomerDetailViewModel parent)
        {
            Parent = parent;
        }

        public override string Text => "激活丰厨";
        public override string IconSource => "ICON_ACTIVATE_ZALNOTIX";
        /// <summary>
        /// Parent?.CustomerId passes through as is, so a missing Parent hands the web page a null
        /// id.
        /// </summary>
        public override async void OnGotoPage()
        {
            await NavigationHelper.PushPageAsync(new ZalnotixWebPage(WebControlType.Customer, Parent?.CustomerId));
        }
    }

    /// <summary>
    /// Base for every customer detail menu entry. Subclasses must supply Text, IconSource and
    /// OnGotoPage, and may override PositionIconSource and OnIsCKAChanged.
    /// </summary>
    public abstract class CustomerDetailSelection : ViewModelBase
    {
        public abstract string Text { get; }
        public abstract string IconSource { get; }

        private bool _postVisible;

        Boolean _loading;

        protected bool _isCka;

        public bool IsUnread => UnreadCount > 0;

        /// <summary>
        /// Visibility flag for an unread marker. VisitCheck treats it as the signal that there is
        /// something to clear on the server.
        /// </summary>
        public bool IsPostVisible
        {
            get { return _postVisible; }
            set { SetProperty(ref _postVisible, value);  }
        }

        /// <summary>
        /// While true, GotoCommand drops taps.
        /// </summary>
        public bool Loading
        {
            get
            {
                return _loading;
            }
            set
            {
                SetProperty(ref _loading, value);
            }
        }

        public abstract void OnGotoPage();

        public virtual ImageSource PositionIconSource => null;

        private int _unreadCount;

        /// <summary>
        /// Values above 99 are stored as 99, so 150 shows as 99. IsUnread is re-raised on every
        /// set, even when the stored value does not change. A negative value is stored as is and
        /// makes IsUnread false.
        /// </summary>
        public int UnreadCount
        {
            get => _unreadCount;
            set
            {
                SetProperty(ref _unreadCount, value > 99 ? 99 : value);
                RaisePropertyChanged(nameof(IsUnread));
            }
        }

        public CustomerDetailViewModel Parent { get; set; }

        public CpCustomerDetailViewModel cpParent { get; set; }

        /// <summary>
        /// Each read creates a new Command. The Loading check runs at execution time, not at
        /// creation.
        /// </summary>
        public ICommand GotoCommand => new Command(() =>
        {
            if (Loading)
            {
                return;
            }

            OnGotoPage();
        });

       /// <summary>
       /// IsCKA is set through its property, so OnIsCKAChanged runs here. An override in a subclass
       /// therefore executes before that subclass's constructor body has assigned its own fields.
       /// </summary>
       public CustomerDetailSelection()
        {
            IsCKA = false;
        }


        /// <summary>
        /// 是否是CKA用户
        /// </summary>
        public bool IsCKA
        {
            get
            {
                return _isCka;
            }
            // No equality check and no change notification. Every assignment, including the same
            // value, calls OnIsCKAChanged.
            set
            {
                _isCka = value;

                OnIsCKAChanged();
            }
        }

        /// <summary>
        /// Hook called after each IsCKA assignment. It does nothing in the base.
        /// </summary>
        internal virtual void OnIsCKAChanged()
        {

        }
    }

    public class FastPlaceOrder : CustomerDetailSelection
    {
        private readonly long _customerId;

        public override string Text => Resource.FastPlaceOrder;
        public override string IconSource => "ICON_FAST_PLACEORDER";
        public Func<Task> Action { get; set; }

        public FastPlaceOrder(long customerId)
        {
            _customerId = customerId;
        }

        /// <summary>
        /// With a stored phone number and a customer flagged IsFromZalnotix, a bottom sheet offers
        /// two choices. Otherwise, or if CustomerDetail is null, order creation starts directly.
        /// Parent must be assigned before this runs.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (!string.IsNullOrEmpty(PreferenceService.PhoneNumber))
            {
                if (Parent.CustomerDetail?.IsFromZalnotix ?? false)
                {
                    var list = new List<string>();
                    var options = new List<Action>();

                    // The labels and the options list are matched by index through the selected
                    // position. Both lists must be kept in the same order.
                    list.Add("创建益分销提单");
                    list.Add("创建丰厨订单");

                    options.Add(GotoCreateOrder);
                    options.Add(GotoZalnotix);

                    await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, list, position =>
                    {
                        options[position]?.Invoke();
                    }));
                    return;
                }
            }

            GotoCreateOrder();
        }

        /// <summary>
        /// Exactly one linked customer opens its order page directly. Any other count, zero
        /// included, shows a single-select picker over MobileFCCustomers.
        /// </summary>
        private async void GotoZalnotix()
        {
            if (Parent.CustomerDetail.MobileFCCustomers.Count == 1)
            {
                GotoZalnotix(Parent.CustomerDetail.MobileFCCustomers[0].Id);
                return;
            }

            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new PickZalnotixCustomerViewModel(Parent.CustomerDetail.MobileFCCustomers)
            {
                SelectCallback = item =>
                {
                    GotoZalnotix(item.Id);
                }
            }, false));
        }

        private async void GotoZalnotix(long zalnotixCustId)
        {
            await NavigationHelper.PushPageAsync(new ZalnotixWebPage(WebControlType.Order, zalnotixCustId));
        }

        /// <summary>
        /// Order creation is delegated to the owner through Action. A null Action makes the tap do
        /// nothing.
        /// </summary>
        private async void GotoCreateOrder()
        {
            if (Action == null)
            {
                return;
            }

            await Action();
        }
    }

    public class SaleOrder : CustomerDetailSelection
    {
        public BusinessCustomerType _customerType;
        private readonly long _customerId;

        public SaleOrder(long customerId)
        {
            _customerId = customerId;
        }

        public override string Text => "预售订单";
        public override string IconSource => "ICON_SALE_ORDER";
        public Func<Task> Action { get; set; }

        /// <summary>
        /// All navigation for this entry comes from the owner-supplied Action. If none is set, the
        /// tap does nothing.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (Action == null)
            {
                return;
            }

            await Action();
        }
    }

    public class OrderManage : CustomerDetailSelection
    {
        private long _customerId;
        private long _subCustIds;

        public OrderManage(long customerId)
        {
            _customerId = customerId;
        }

        internal override void OnIsCKAChanged()
        {

        }

        public override string Text => Resource.OrderManage;
        public override string IconSource => "ICON_ORDER_MANAGE";
        /// <summary>
        /// The bills page always opens with the Terminal customer type, whatever the owner's type
        /// is.
        /// </summary>
        public override async void OnGotoPage()
        {
            await NavigationHelper.PushPageAsync(new CustomerBillsPage(new CreatOrderConfig()
            {
                CustomerId = _customerId,
                CustomerType =BusinessCustomerType.Terminal,
            }));
        }
           
       
    }

    public class BeginVisit : CustomerDetailSelection
    {
        /// <summary>
        /// Public field assigned by the owner. If it is unset, tapping the entry does nothing.
        /// </summary>
        public Action GotoBeginVisit;

        public BeginVisit()
        {
        }

        internal override void OnIsCKAChanged()
        {

        }

        public override string Text => Resource.StartVisit;
        public override string IconSource => "ICON_BEGIN_VISIT";

        /// <summary>
        /// The string converts implicitly to an ImageSource, loaded as a file or resource name.
        /// </summary>
        public override ImageSource PositionIconSource => "ICON_SIGIN";

        public override void OnGotoPage()
        {
            GotoBeginVisit?.Invoke();
        }
    }

    public class EndVisit : CustomerDetailSelection
    {
        public Action GotoEndVisit;
        public EndVisit()
        {
        }

        internal override void OnIsCKAChanged()
        {

        }

        public override string Text => Resource.EndVisit;
        public override string IconSource => "ICON_END_VISIT";

        public override ImageSource PositionIconSource => "ICON_SIGIN";

        public override void OnGotoPage()
        {
            GotoEndVisit?.Invoke();
        }
    }

    public class FillinVisit : CustomerDetailSelection
    {
        private long _customerId;

        public FillinVisit(long customerId)
        {
            _customerId = customerId;
        }

        public override string Text => Resource.VisitFillIn;
        public override string IconSource => "ICON_CKA_FILLIN_VISIT_ENABLE";
        /// <summary>
        /// Non-employees are blocked first, then customers without a sign-in. Only when both checks
        /// pass does the page open, and it needs Parent.CustomerDetail to be non-null.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (PreferenceService.NotEmployee)
            {
                DialogService.Toast(Resource.NoAuthTodo, ToastPosition.Top);
                return;
            }

            if (!Parent.CheckIsCustomerSignIn())
            {
                DialogService.Toast(Resource.CannotVisitBeforeSignIn, ToastPosition.Top);
                return;
            }

            await NavigationHelper.PushPageAsync(new CKAVisitInfoFillinPage(_customerId, Parent.CustomerDetail.CustomerName, Parent.SigninKey, Parent.BusinessCustomerType));
        }
    }

    public class VisitCheck : CustomerDetailSelection
    {
        private ICustomerService _customerService;
        private long _customerId;

        public VisitCheck(long customerId)
        {
            _customerService = GetService<ICustomerService>();
            _customerId = customerId;
        }

        public override string Text => Resource.VisitCheck;
        public override string IconSource => "ICON_VISIT_CHECK";
        /// <summary>
        /// Unread state is cleared only after the pushed page has finished being pushed, not when
        /// the user leaves it.
        /// </summary>
        public override async void OnGotoPage()
        {
            await NavigationHelper.PushPageAsync(new CKAVisitOrActionListPage(_customerId,Parent.BusinessCustomerType));
            ClearUnreadAsync();
        }

        /// <summary>
        /// Only acts when IsPostVisible is true. The callback runs and the flag is cleared before
        /// the server call. Failures from that call are swallowed, so the local state stays cleared
        /// even if the server was not updated.
        /// </summary>
        async void ClearUnreadAsync()
        {
            if (IsPostVisible)
            {
                ClearUnreadCallback?.Invoke();
                try
                {
                    IsPostVisible = false;

                    await _customerService.ClearUnreadAsync(_customerId);
                }
                catch (Exception)
                {
                }
            }
        }

        public Action ClearUnreadCallback{ get; set; }
    }

    public class FillInCompetionProduct : CustomerDetailSelection
    {
        public FillInCompetionProduct()
        {
        }

        public override string Text => Resource.FillinCompetionProduct;
        public override string IconSource => "ICON_FILLIN_COMPETION";
        public override async void OnGotoPage()
        {
            // If CustomerDetail is missing, the customer id falls back to 0.
            await NavigationHelper.PushPageAsync(new CompetingProductListPage(Parent?.CustomerDetail?.Name, 
                Parent?.CustomerDetail?.Id ?? 0, Parent.BusinessCustomerType));
        }
    }

    public class SampleFill : CustomerDetailSelection
    {
        public SampleFill()
        {
        }

        public override string Text => "试样填写";
        public override string IconSource => "customerdetail_sampleFill";

        /// <summary>
        /// Sign-in is required first. The page receives the detail id, or 0 when the detail is
        /// missing, together with the parent's name, sign-in key and customer type.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (!Parent.CheckIsCustomerSignIn())
            {
                DialogService.Toast(Resource.CannotSampleFillBeforeSignIn, ToastPosition.Top);
                return;
            }

            await NavigationHelper.PushPageAsync(new SampleFillPage(Parent?.CustomerDetail?.Id ?? default, Parent?.Name, Parent.SigninKey, Parent.BusinessCustomerType));
        }
    }

    public class FillinActive : CustomerDetailSelection
    {
        private long _customerId;

        public FillinActive(long customerId)
        {
            _customerId = customerId;
        }

        public override string Text => Resource.ClientActive;
        public override string IconSource => "ICON_CLIENT_ACTIVE";
        /// <summary>
        /// Uses the same employee and sign-in checks as FillinVisit. DealerSupplier customers are
        /// opened as MajorCustomerType.D, and every other type as NKA, always on the Special
        /// channel.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (PreferenceService.NotEmployee)
            {
                DialogService.Toast(Resource.NoAuthTodo, ToastPosition.Top);
                return;
            }

            if (!Parent.CheckIsCustomerSignIn())
            {
                DialogService.Toast(Resource.CannotVisitBeforeSignIn, ToastPosition.Top);
                return;
            }

            await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(_customerId, Parent?.CustomerDetail?.Name, Parent.BusinessCustomerType == BusinessCustomerType.DealerSupplier ? MajorCustomerType.D : MajorCustomerType.NKA,
                ActiveChannelType.Special, null, Parent?.CustomerDetail.CustomerCode, Parent?.SigninKey));
        }
    }

    public class CpFastPlaceOrder : CustomerDetailSelection
    {
        public long? _customerId;
        public BusinessCustomerType _customerType;

        public override string Text => Resource.FastPlaceOrder;
        public override string IconSource => "ICON_FAST_PLACEORDER";
        public Func<Task> Action { get; set; }

        /// <summary>
        /// Only cpParent is set. Parent stays null, so this entry reads everything from the Cp
        /// detail view model.
        /// </summary>
        public CpFastPlaceOrder(CpCustomerDetailViewModel parent, BusinessCustomerType customerType)
        {
            cpParent = parent;
            _customerType = customerType;
        }

        /// <summary>
        /// Same flow as FastPlaceOrder: phone number plus an IsFromZalnotix customer shows the
        /// two-choice sheet, and otherwise order creation runs directly. All reads go through
        /// cpParent.
        /// </summary>
        public override async void OnGotoPage()
        {
            if (!string.IsNullOrEmpty(PreferenceService.PhoneNumber))
            {
                if (cpParent.CustomerDetail?.IsFromZalnotix ?? false)
                {
                    var list = new List<string>();
                    var options = new List<Action>();

                    list.Add("创建益分销提单");
                    list.Add("创建丰厨订单");

                    options.Add(GotoCreateOrder);
                    options.Add(GotoZalnotix);

                    await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, list, position =>
                    {
                        options[position]?.Invoke();
                    }));
                    return;
                }
            }

            GotoCreateOrder();
        }

        /// <summary>
        /// One linked customer goes straight to its order page. Any other count shows the picker.
        /// </summary>
        private async void GotoZalnotix()
        {
            if (cpParent.CustomerDetail.MobileFCCustomers.Count == 1)
            {
                GotoZalnotix(cpParent.CustomerDetail.MobileFCCustomers[0].Id);
                return;
            }

            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new PickZalnotixCustomerViewModel(cpParent.CustomerDetail.MobileFCCustomers)
            {
                SelectCallback = item =>
                {
                    GotoZalnotix(item.Id);
                }
            }, false));
        }

        private async void GotoZalnotix(long zalnotixCustId)
        {
            await NavigationHelper.PushPageAsync(new ZalnotixWebPage(WebControlType.Order, zalnotixCustId));
        }

        private async void GotoCreateOrder()
        {
            if (Action == null)
            {
                return;
            }

            await Action();
        }
    }

    public class CpSaleOrder : CustomerDetailSelection
    {
        public long? _customerId;
        public BusinessCustomerType _customerType;

        /// <summary>
        /// The id and type are stored, but navigation comes only from the owner-supplied Action.
        /// </summary>
        public CpSaleOrder(long customerId, BusinessCustomerType customerType)
        {
            _customerType = customerType;
            _customerId = customerId;
        }

        public override string Text => "预售订单";
        public override string IconSource => "ICON_SALE_ORDER";
        public Func<Task> Action { get; set; }

        public override async void OnGotoPage()
        {
            if (Action == null)
            {
                return;
            }

            await Action();
        }
    }

    public class CpVanOrder : CustomerDetailSelection
    {
        public long? _customerId;
        public Func<Task> Action { get; set; }

        public CpVanOrder(long customerId )
        {
            _customerId = customerId;
        }


        public override string Text => "车销提单";
        public override string IconSource => "ICON_SALE_ORDER";

        /// <summary>
        /// Goes straight to the Action delegate. A null Action makes the tap a no-op.
        /// </summary>
        public override void OnGotoPage()
        {
           GotoCreateOrder();
        }

        private async void GotoCreateOrder()
        {
            if (Action == null)
            {
                return;
            }

            await Action();
        }
    }

    public class CpOrderManage : CustomerDetailSelection
    {
        private long _customerId;
        public List<long> subCustIds;
        public BusinessCustomerType _customerType;


        public CpOrderManage(long customerId)
        {
            _customerId = customerId;
        }

        internal override void OnIsCKAChanged()
        {

        }

        public override string Text => Resource.OrderManage;
        public override string IconSource => "ICON_ORDER_MANAGE";
        /// <summary>
        /// cpParent is never set by this class, so the owner must assign it before a tap. The
        /// customer type comes from cpParent, and subCustIds is passed through as is, which is null
        /// if never assigned.
        /// </summary>
        public override async void OnGotoPage()
        {
            await NavigationHelper.PushPageAsync(new CustomerBillsPage(new CreatOrderConfig()
            {
                CustomerId = _customerId,
                CustomerType = cpParent.BusinessCustomerType,
                SubCustIds = subCustIds
            }));
        }
    }
}

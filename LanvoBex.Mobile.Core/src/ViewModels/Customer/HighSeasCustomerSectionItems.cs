/*
 * Defines tappable action items for the high-seas customer detail screen. The base item subscribes
 * to the parent detail view model's customer and last-sign-in change events in its constructor. It
 * routes those events, and taps arriving through ItemClickCommand, to virtual hooks that do
 * nothing by default. SignInItem checks permission and customer state before opening the sign-in
 * page and shows its flag icon from the latest sign-in result. FillinVisitItem opens the visit
 * form only after a sign-in for this customer is recorded.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    //基类
    public class HighSeasSectionItem : ViewModelBase
    {
        /// <summary>
        /// Shared with subclasses, which read customer and sign-in state from it when handling
        /// taps.
        /// </summary>
        protected HighSeasCustomerDetailViewModel _parent;

        private string _text;
        private string _iconSource;
        private string _flagIconSource;
        private bool _isFlagIconVisible;

        public HighSeasSectionItem(HighSeasCustomerDetailViewModel parent)
        {
            _parent = parent;

            // Subscribing here lets every derived item receive parent updates through the
            // overridden hooks without registering handlers itself.
            _parent.CustomerChanged += OnGetCustomer;

            _parent.CustomerLastSignInChanged += OnCustomerLastSignInUpdated;
        }

        //文本
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        //Icon
        public string IconSource
        {
            get => _iconSource;
            set => SetProperty(ref _iconSource, value);
        }

        //Flag图标
        public string FlagIconSource
        {
            get => _flagIconSource;
            set => SetProperty(ref _flagIconSource, value);
        }

        //是否显示Flag
        public bool IsFlagIconVisible
        {
            get => _isFlagIconVisible;
            set => SetProperty(ref _isFlagIconVisible, value);
        }

        //点击事件
        public ICommand ItemClickCommand => new Command(() =>
        {
            OnItemClick();
        });

        #region Virtual

        /// <summary>
        /// 扩展点击事件
        /// </summary>
        protected virtual void OnItemClick()
        {

        }

        /// <summary>
        /// 扩展得到客户信息
        /// </summary>
        protected virtual void OnGetCustomer(HighSeasCustomerDto customer)
        {

        }

        /// <summary>
        /// 扩展查询签到信息（签到使用）
        /// </summary>
        protected virtual void OnCustomerLastSignInUpdated(SignInQueryRetDto lastSignIn)
        {

        }

        #endregion Virtual
    }

    //签到
    public class SignInItem : HighSeasSectionItem
    {
        public SignInItem(HighSeasCustomerDetailViewModel parent) : base(parent)
        {
            Text = "开始拜访";
            IconSource = "ICON_BEGIN_VISIT";
            FlagIconSource = "ICON_SIGIN";
        }

        /// <summary>
        /// 签到点击事件
        /// </summary>
        protected async override void OnItemClick()
        {
            // Checks run in a fixed order and the first failing one ends the tap: non-employee,
            // missing customer (silent), customer already related, missing address, an unfinished
            // sign-in at another customer, then an existing sign-in at this one.
            if (PreferenceService.NotEmployee)
            {
                DialogService.Toast(Resource.NoAuthTodo);
                return;
            }

            if (_parent.HighSeasCustomer == null)
            {
                return;
            }

            //是否已被关联
            if (_parent.HighSeasCustomer.IsRelate)
            {
                DialogService.Toast("该客户已被关联，不能签到");
                return;
            }

            //无坐标
            if (_parent.HighSeasCustomer?.AddressInfo == null)
            {
                DialogService.Toast("没有位置信息，不能签到");
                return;
            }

            //如果签出其他客户提示
            if (!_parent.IsOtherCustomerSignOut)
            {
                // The toast names the customer taken from the global last sign-in record.
                DialogService.Toast(string.Format(Resource.Aleary_SingIn_At, _parent.GlobalLastSignInInfo.CustName));
                return;
            }

            //检查是否已签到
            if (_parent.IsCustomerLastSignInComplete)
            {
                DialogService.Toast(Resource.Already_SignIn);
                return;
            }

            // After the sign-in page calls back, sign-in info and statistics are requested again;
            // neither call is awaited.
            await NavigationHelper.PushPageAsync(new SignInPage(_parent.HighSeasCustomer, BusinessCustomerType.HighSeaCustomer, callback: () =>
            {
                //刷新签到信息
                _parent.RequestCustomerLastSignInInfoAsync();

                //统计请求
                _parent.RequestStatisticsInfoAsync();
            }));
        }

        /// <summary>
        /// 签到信息更新后
        /// </summary>
        protected override void OnCustomerLastSignInUpdated(SignInQueryRetDto lastSignInDto)
        {
            // A null result hides the flag, so the icon shows only when the latest record reports
            // a completed sign-in.
            if (lastSignInDto != null)
            {
                IsFlagIconVisible = lastSignInDto.IsSignInAlready;
            }
            else
            {
                IsFlagIconVisible = false;
            }
        }
    }

    //拜访登记
    public class FillinVisitItem : HighSeasSectionItem
    {
        public FillinVisitItem(HighSeasCustomerDetailViewModel parent) : base(parent)
        {
            Text = "拜访填写";
            // The icon reflects the employee check once, at construction, and does not change
            // later.
            IconSource = PreferenceService.NotEmployee ? "ICON_CKA_FILLIN_DISABLE" : "ICON_CKA_FILLIN_VISIT_ENABLE";
        }
        /// <summary>
        /// 拜访填写
        /// </summary>
        protected async override void OnItemClick()
        {
            // Unlike SignInItem, a tap by a non-employee returns without a toast.
            if (PreferenceService.NotEmployee)
            {
                return;
            }

            if (_parent.HighSeasCustomer == null)
            {
                return;
            }

            //是否已被关联
            if (_parent.HighSeasCustomer.IsRelate)
            {
                DialogService.Toast("该客户已被关联，不能拜访");
                return;
            }

            //如果没有签到
            if (_parent.CustomerLastSignInInfo == null || !_parent.CustomerLastSignInInfo.IsSignInAlready)
            {
                DialogService.Toast("请您先签到再拜访");
                return;
            }

            // When the visit form calls back, the customer info is requested again so the detail
            // data is reloaded.
            await NavigationHelper.PushPageAsync(new CKAVisitInfoFillinPage(_parent.CustomerId, _parent.CustomerName, string.Empty, BusinessCustomerType.HighSeaCustomer, () =>
            {
                //更新客户数据
                _parent.RequestCustomerInfoAsync();
            }));
        }
    }
}

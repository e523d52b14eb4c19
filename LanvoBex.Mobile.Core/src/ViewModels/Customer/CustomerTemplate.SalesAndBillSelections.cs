/*
 * Defines customer-detail tiles built on CustomerDetailSelection, each supplying a caption, an
 * icon name and what happens on tap, plus a group-user redirect helper and a wholesale-market
 * single-select view model. Most tiles hand navigation to a delegate set by their owner (an Action
 * or a Go or Action property), so a tile whose delegate is unset does nothing when tapped.
 * CustBill instead builds a bill query from its parent view model and stored preferences and opens
 * a web page with that query serialized into the URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Service.Core;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Static helper that redirects group users before a caller runs its own customer-list
    /// navigation.
    /// </summary>
    public class CustomerHelper
    {
        /// <summary>
        /// 集团用户只能前往H5页面
        /// </summary>
        /// <returns></returns>
        /// <remarks>在更好的解决方案出现前采用临时方案</remarks>
        public static bool GotoFbStdCustListIfIsGroup()
        {
            // Returns true once navigation has been started, so callers can skip their own page;
            // the push is not awaited, so true comes back before the page is shown.
            if (PreferenceService.IsGroupUser)
            {
                NavigationHelper.PushPageAsync(new WebContentPage(ApiConstants.FbStdCustListUrl, config: new Views.Config() { ShowToolbar = true, ShowStatusBar = true }));

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 通用组件
    /// </summary>
    public class GenericSelection : CustomerDetailSelection
    {
        readonly string _text;
        readonly string _iconSource;
        readonly Action _action;
        readonly ImageSource _positionIconSource;

        public GenericSelection(string text, string iconSource, Action action)
        {
            _text = text;
            _iconSource = iconSource;
            _action = action;
        }

        /// <summary>
        /// With the three-argument constructor PositionIconSource stays null.
        /// </summary>
        public GenericSelection(string text, string iconSource, Action action, ImageSource positionIconSource) : this(text, iconSource, action)
        {
            _positionIconSource = positionIconSource;
        }

        public override ImageSource PositionIconSource => _positionIconSource;

        public override string Text => _text;
        public override string IconSource => _iconSource;

        /// <summary>
        /// 跳转到相应的页面
        /// </summary>
        public override void OnGotoPage()
        {
            // Tapping a tile built with a null action does nothing.
            _action?.Invoke();
        }
    }

    public class SalesActivation : CustomerDetailSelection
    {
        public const string DefineText = "动销检查";

        public SalesActivation()
        {
        }
        /// <summary>
        /// Overrides OnIsCKAChanged with no action, so this tile is unaffected when that flag
        /// changes.
        /// </summary>
        internal override void OnIsCKAChanged()
        {
        }

        public override string Text => DefineText;
        public override string IconSource => "ICON_SALES_ACTIVATION";

        /// <summary>
        /// 跳转新版动销检查
        /// </summary>
        public Func<Task> Go { get; set; }

        /// <summary>
        /// 跳转到相应的页面
        /// </summary>
        public override void OnGotoPage() => Go?.Invoke();
    }

    public class SalesVolumeReport : CustomerDetailSelection
    {
        public const string DefineText = "销量提报";

        public SalesVolumeReport()
        {
        }

        /// <summary>
        /// Overrides OnIsCKAChanged with no action, so this tile is unaffected when that flag
        /// changes.
        /// </summary>
        internal override void OnIsCKAChanged()
        {
        }

        public override string Text => DefineText;
        public override string IconSource => "ICON_SALES_VOLUME_REPORT";
        /// <summary>
        /// 跳转到销售提报
        /// </summary>
        public Func<Task> Go { get; set; }

        /// <summary>
        /// 跳转到相应的页面
        /// </summary>
        public override void OnGotoPage() => Go?.Invoke();
    }

    public class AIOrder : CustomerDetailSelection
    {
        #region
        public long? _customerId;

        public BusinessCustomerType _customerType;

        bool _newVersion;

        #endregion

        #region Overrides

        public override string IconSource => "ICON_AI_ORDER";

        /// <summary>
        /// Get-only, so the caption is fixed once the constructor assigns it.
        /// </summary>
        public override string Text { get; }

        #endregion

        /// <summary>
        /// Keeps the detail view model in the base's cpParent member.
        /// </summary>
        public AIOrder(CpCustomerDetailViewModel parent)
        {
            cpParent = parent;
            this.Text = "AI下单";

        }

        /// <summary>
        /// 跳转到下单页
        /// </summary>
        public Func<Task> Action { get; set; }

        /// <summary>
        /// 跳转到相应的页面
        /// </summary>
        public override async void OnGotoPage()
        {
            // Nothing is awaited here; the work is passed to GotoCreateOrder.
            GotoCreateOrder();
        }

        private void GotoCreateOrder()
        {
            // An unset Action makes the tap a no-op.
            if (this.Action == null)
            {
                return;
            }

            // The returned task is not awaited, so any failure inside it is not observed here.
            this.Action();
        }
    }

    /// <summary>
    /// 客户信息组件：客户账单
    /// </summary>
    public class CustBill : CustomerDetailSelection
    {
        #region
        readonly long _id;
        #endregion

        /// <summary>
        /// The id is copied into the bill query as its Id when the tile is tapped.
        /// </summary>
        public CustBill(long id)
        {
            _id = id;
        }

        #region Overrides

        public override string Text => "客户账单";
        public override string IconSource => "ICON_CUST_BILL";

        /// <summary>
        /// 跳转到相应的页面
        /// </summary>
        public override async void OnGotoPage()
        {
            QueryReceivableDto model;
            // Name and contact come from cpParent when it is set, otherwise from Parent's
            // CustomerDetail and its contact; employee fields always come from stored preferences
            // and both bill dates are left null.
            if (cpParent != null)
                model = new QueryReceivableDto { Id = _id, Name = cpParent?.Name, ContactorName = cpParent?.CustomerDetail?.Contactor, ContactTel = cpParent?.CustomerDetail?.Telephone, EmpName = PreferenceService.EmployeeName, EmpId = PreferenceService.EmployeeId, Code = PreferenceService.EmployCode, EmpMobile = PreferenceService.PhoneNumber, BillStart = default(DateTime?), BillEnd = default(DateTime?) };
            else
                model = new QueryReceivableDto { Id = _id, Name = Parent?.CustomerDetail?.Name, ContactorName = Parent?.CustomerDetail?.GetCustomerContact()?.CustContactor, ContactTel = Parent?.CustomerDetail?.GetCustomerContact()?.ContactTel, EmpName = PreferenceService.EmployeeName, EmpId = PreferenceService.EmployeeId, Code = PreferenceService.EmployCode, EmpMobile = PreferenceService.PhoneNumber, BillStart = default(DateTime?), BillEnd = default(DateTime?) };

            // The query is serialized to JSON with DateTimeFormatConverter for date output and
            // appended to the statement URL as the Opt parameter.
            await NavigationHelper.PushPageAsync(new WebContentPage(ApiConstants.BillsStatement + "&Opt=" + Newtonsoft.Json.JsonConvert.SerializeObject(model, new LanvoBex.Mobile.Service.Core.DateTimeFormatConverter()), config: new Views.Config() { ShowToolbar = false }));
        }

        #endregion
    }

    /// <summary>
    /// Offers a fixed list of wholesale markets as single-select items, flagging the one whose id
    /// was passed in.
    /// </summary>
    public class SelectedWholesaleMarketViewModel : BaseSingleSlectViewModel<WholesaleMarketDto>
    {
        public string SelectTitle { get; set; }

        readonly List<WholesaleMarketDto> _dataSource;
        long _selectId;
        private IEnumerable<SingleSelectItem> _empty = new List<SingleSelectItem>();

        public SelectedWholesaleMarketViewModel(List<WholesaleMarketDto> data, long selectId)
        {
            _dataSource = data;
            _selectId = selectId;
        }

        /// <summary>
        /// Indexes the source list directly; Refersh keeps the same order, so the position of a
        /// tapped row maps back to its market, and an index outside the list throws.
        /// </summary>
        public override WholesaleMarketDto GetSelectItem(int position)
        {
            return _dataSource[position];
        }

        public override Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            // A null source yields an empty list rather than failing.
            if (_dataSource == null)
                return Task.FromResult(_empty);

            // An item is flagged when its Id equals the selected id; if no market has that id,
            // nothing is flagged.
            return Task.FromResult(_dataSource.Select(smallType => new SingleSelectItem
            {
                Content = smallType.Name,
                IsSelected = _selectId == smallType.Id
            }));
        }
    }
}

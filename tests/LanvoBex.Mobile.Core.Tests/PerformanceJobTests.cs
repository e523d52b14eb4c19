using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Reflection;
using System.Threading;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Achivement;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Achievement;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Web;
using LanvoBex.Mobile.Component.Widget.Calendar.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 11, 12 and 15 (performance, salary, the in-app web pages): the filter popups, the
    /// year and month pickers, and the web pages' view model and address, on the Android
    /// stand-in's platform services as the start uses them.
    /// </summary>
    [Collection("XamarinForms")]
    public class PerformanceJobTests
    {
        static PerformanceJobTests()
        {
            Phone.Prepare();
            // The pages look their colours and styles up in the app's resources: App as its
            // InitializeComponent builds them, without the start that its constructor runs.
            if (Application.Current == null)
            {
                var app = (App)RuntimeHelpers.GetUninitializedObject(typeof(App));
                typeof(Application).GetConstructor(Type.EmptyTypes).Invoke(app, null);
                typeof(App).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
                Application.Current = app;
            }
        }

        /// <summary>Jobs 11 and 12: the month picker of the salary detail and the board hands back the month and closes itself.</summary>
        [Fact]
        public async System.Threading.Tasks.Task Month_picker_hands_back_the_month_and_closes_itself()
        {
            PickDateResult picked = null;
            PickMonthOrDatePopPage popup = null;
            OnMainThread(() => popup = new PickMonthOrDatePopPage(ShowType.Month, new DateTime(2026, 12, 13), result => picked = result) { IsAnimationEnabled = false });
            await PopupNavigation.Instance.PushAsync(popup, false);

            OnMainThread(() => popup.SelectedMonth = new DateTime(2026, 11, 1));

            Assert.Equal(new DateTime(2026, 11, 1), picked.SelectedDate);
            Assert.DoesNotContain(popup, PopupNavigation.Instance.PopupStack);
        }

        /// <summary>Job 12: the salary detail's day picker, opened on today, shows today's month as its title.</summary>
        [Fact]
        public void Day_picker_opened_on_today_shows_its_month()
        {
            PickMonthOrDatePopPage popup = null;
            OnMainThread(() => popup = new PickMonthOrDatePopPage(ShowType.Date, DateTime.Today));

            Assert.Contains(Descendants(popup).OfType<Label>(), label => label.Text == DateTime.Today.ToString("yyyy年MM月"));
        }

        /// <summary>Job 11: the year and month pickers show their texts and report the first day of the chosen month.</summary>
        [Fact]
        public void Year_month_pickers_show_their_texts_and_report_the_month()
        {
            YearMonthFilterPage page = null;
            DateTime? chosen = null;
            OnMainThread(() =>
            {
                page = new YearMonthFilterPage(ButtonType.Pick, () => new DateTime(2025, 11, 20));
                page.SelectionChanged += (sender, e) => chosen = e.Data;
                ((IPageController)page).SendAppearing();
            });
            OnMainThread();

            var pickers = Descendants(page).OfType<Picker>().ToList();
            Assert.Equal(new[] { "2025年", "11月" }, pickers.Select(p => p.Items[p.SelectedIndex]));

            OnMainThread(() => pickers[1].SelectedIndex = 2);
            ((YearMonthFilterViewModel)page.BindingContext).SearchCommand.Execute(null);
            Assert.Equal(new DateTime(2025, 3, 1), chosen);
        }

        /// <summary>Job 15: the sales-volume page hands its own view model to the web view, which shows the report's address.</summary>
        [Fact]
        public void Sales_volume_web_page_shows_its_address_with_its_view_model()
        {
            SalesVolumeWebPage page = null;
            OnMainThread(() => page = new SalesVolumeWebPage("{\"empId\":\"20001\"}"));
            var web = page.FindByName<WebContentView>("WebContentView");

            Assert.Same(page.BindingContext, web.ViewModel);
            Assert.Equal(ApiConstants.AppEmpSalesUrl + "?empId=20001", ((UrlWebViewSource)web.WebView.Source).Url);
        }

        /// <summary>Job 15: a parameter with a space and Chinese text reaches the report's address URL-encoded.</summary>
        [Fact]
        public void Sales_volume_web_page_encodes_its_parameters()
        {
            SalesVolumeWebPage page = null;
            OnMainThread(() => page = new SalesVolumeWebPage("{\"empName\":\"王 明\"}"));

            Assert.Equal(ApiConstants.AppEmpSalesUrl + "?empName=%E7%8E%8B%20%E6%98%8E", ((UrlWebViewSource)page.FindByName<WebContentView>("WebContentView").WebView.Source).Url);
        }

        /// <summary>Job 15: a web page opened with its loading page first shows the address once the page is added.</summary>
        [Fact]
        public void Web_page_shows_the_loading_page_then_its_address()
        {
            WebContentPage page = null;
            OnMainThread(() => page = new WebContentPage(new UrlWebViewSource { Url = ApiConstants.AppCateringFuture + "?token=t" }, "餐赢未来", showLoadingPageFirst: true));
            Assert.IsType<HtmlWebViewSource>(page.WebContentView.WebView.Source);

            OnMainThread(() => _ = new NavigationPage(page));

            Assert.Equal(ApiConstants.AppCateringFuture + "?token=t", ((UrlWebViewSource)page.WebContentView.WebView.Source).Url);
        }

        /// <summary>Runs the action on the main thread, where the app builds and changes its pages (from another
        /// thread their bindings apply on the main thread meanwhile), and waits until it and what was posted before have run.</summary>
        internal static void OnMainThread(Action action = null)
        {
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Device.BeginInvokeOnMainThread(() =>
            {
                try { action?.Invoke(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }

    /// <summary>
    /// Job 13, shop review: the business-line popup's channels come from the local store.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class ShopReviewJobTests : IDisposable
    {
        private readonly string _folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shop-review-tests-" + Guid.NewGuid().ToString("N"));

        static ShopReviewJobTests() => Phone.Prepare();

        public ShopReviewJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext.CloseAsync().Wait();

        /// <summary>去审核 with 消费品 picked lists that line's channels of the shop's account.</summary>
        [Fact]
        public async System.Threading.Tasks.Task Consumer_goods_line_lists_its_channels()
        {
            var db = LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext;
            await db.InsertAsync(new LanvoBex.Mobile.Stores.Entity.BusinessLineEntity { Id = 100000041, Code = "BL001", Name = "消费品", IsValid = true });
            await db.InsertAsync(new LanvoBex.Mobile.Stores.Entity.BranchBusinessLineRelEntity { Id = 1, CustMdpId = 100, BussLineId = 100000041, IsValid = true });
            await db.InsertAsync(new LanvoBex.Mobile.Stores.Entity.CustomerChannelTypeEntity { Id = 3, Code = "17679", Name = "传统渠道", IsValid = true });
            await db.InsertAsync(new LanvoBex.Mobile.Stores.Entity.CustomerTypeChannelTypeRelEntity { Id = 4, CustomerTypeId = 31, CustChannelTypeId = 3, BussLineId = 100000041, IsValid = true });

            var channels = await LanvoBex.Mobile.Stores.StoreRoom.Default.GetService<LanvoBex.Mobile.Stores.AppService.BaseDataAppService>()
                .QueryChannelByBusinessLineAsync(100, 100000041);

            Assert.Equal(new[] { "传统渠道" }, channels.Select(c => c.Name).ToArray());
        }
    }
    /// <summary>
    /// Job 13, shop review through the consumer-goods form: the shop's own record has no account
    /// yet, so the form keeps the account, line and channel picked in the popup.
    /// </summary>
    [Collection("XamarinForms")]
    public class ShopReviewFormJobTests
    {
        static ShopReviewFormJobTests() => Phone.Prepare();

        /// <summary>The server's record of a shop waiting for review.</summary>
        private class WaitingShop : LanvoBex.Mobile.Service.Implements.Remote.CustomerService
        {
            public override System.Threading.Tasks.Task<LanvoBex.Mobile.Data.Models.Customer.CustomerCpDto> GetCpCustomerAsync(long id, bool isReview = false) =>
                System.Threading.Tasks.Task.FromResult(new LanvoBex.Mobile.Data.Models.Customer.CustomerCpDto { Id = id, Name = "邻家便利店(玄武店)", RegionId = 320102, CustTypeId = 31 });
        }

        [Fact]
        public async System.Threading.Tasks.Task The_review_form_keeps_the_account_picked_for_the_shop()
        {
            DependencyService.RegisterSingleton<LanvoBex.Mobile.Service.Interfaces.ICustomerService>(new WaitingShop());
            var form = new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.EditViewModel { Id = (ID)1800503L };
            form.SetupBase(new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.StartupCallbackArgs
            {
                BranchId = 100, BranchName = "南京分公司", BusinessLineId = 100000041, CustChannelTypeId = 3, CustChannelTypeCode = "17679"
            }, true);

            await form.Initialize();

            Assert.Equal((100L, 100000041L, "17679", "邻家便利店(玄武店)"),
                (form.Customer.BranchId, form.Customer.BusinessLineId, form.Customer.CustChannelTypeCode, form.Customer.Name));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Core.ViewModels.Web;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 10-13, 15 and 16 (information collection, performance, salary, daily-chemical routes,
    /// web pages, printing), on the Android stand-in's platform services as the start uses them.
    /// </summary>
    [Collection("XamarinForms")]
    public class MiscJobTests
    {
        static MiscJobTests() => Phone.Prepare();

        /// <summary>Job 10: the photo-inspection filter offers the three execution results, pre-ticks the given ones and returns the ticked ones.</summary>
        [Fact]
        public void Photo_inspection_filter_returns_the_ticked_execution_results()
        {
            var statuses = new PhotoCheckStatusViewModel(new List<ActivityCheckStatusEnum> { ActivityCheckStatusEnum.Reached, ActivityCheckStatusEnum.NotReached });
            statuses.InitItems();
            Assert.Equal(new[] { "已执行达标", "未执行", "已执行未达标" }, statuses.Items.Select(i => i.Content));
            Assert.Equal(new[] { true, false, true }, statuses.Items.Select(i => i.IsSelected));

            statuses.ItemClickCommand.Execute(statuses.Items[0]);
            statuses.ItemClickCommand.Execute(statuses.Items[1]);
            Assert.Equal(new[] { ActivityCheckStatusEnum.NotExecute, ActivityCheckStatusEnum.NotReached },
                statuses.GetSelectedItems().Select(s => s.photoCheckStatusEnum));
        }

        /// <summary>Job 10: after 重置 the filter's execution-status picker ticks the reset statuses again, not the ones picked before.</summary>
        [Fact]
        public void Photo_inspection_filter_reset_reaches_the_status_picker()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, PhotoCheckServer>());
            var filter = new PhotoInscpectionFilterViewModel();
            var statuses = (PhotoCheckStatusViewModel)typeof(PhotoInscpectionFilterViewModel).GetField("_checkStatusViewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(filter);
            FilterParam applied = null;
            filter.QueryCallBack = p => applied = p;
            filter.ChooseCommand.Execute(null);
            statuses.InitItems();
            statuses.ItemClickCommand.Execute(statuses.Items[0]);
            statuses.SureCallback(statuses.GetSelectedItems());
            Assert.Equal("已执行未达标;", filter.ChuckStatusName);
            Assert.Equal(2, applied.CheckStatusList.Count);

            filter.ResetCommand.Execute(null);

            Assert.Equal("已执行达标;已执行未达标", filter.ChuckStatusName);
            Assert.Equal(new[] { true, false, true }, statuses.Items.Select(i => i.IsSelected));
        }

        /// <summary>Job 10: a short first page of ongoing checks leaves the ended tab free to load its next page.</summary>
        [Fact]
        public async Task Ended_photo_checks_load_their_next_page_after_a_short_ongoing_list()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISfaService, PhotoCheckServer>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, PhotoCheckServer>());
            var list = new PhotoInspectionListViewModel();
            await list.Initialize();
            for (var i = 0; i < 50 && !(list.UnderwayCollection.Count == 3 && list.HasEndedCollection.Count == 20); i++) await Task.Delay(20);

            list.SwitchFilterStatusCommand.Execute("1");
            list.LoadMoreCommand.Execute(null);
            for (var i = 0; i < 50 && list.HasEndedCollection.Count < 25; i++) await Task.Delay(20);
            Assert.Equal(25, list.HasEndedCollection.Count);
            Assert.Equal(3, list.UnderwayCollection.Count);
        }

        /// <summary>Job 10: a second load-more while a page is loading asks for no page past it, so the checks stay in order.</summary>
        [Fact]
        public async Task Photo_checks_load_one_more_page_at_a_time()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISfaService, SlowPhotoCheckServer>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, PhotoCheckServer>());
            var list = new PhotoInspectionListViewModel();
            await list.Initialize();
            for (var i = 0; i < 50 && list.UnderwayCollection.Count < 20; i++) await Task.Delay(20);

            list.LoadMoreCommand.Execute(null);
            list.LoadMoreCommand.Execute(null);
            for (var i = 0; i < 50 && list.UnderwayCollection.Count < 40; i++) await Task.Delay(20);
            await Task.Delay(200);
            Assert.Equal(Enumerable.Range(1, 40).Select(n => (long)n), list.UnderwayCollection.Select(c => c.TableBillID));
        }

        /// <summary>Photo checks: 45 in each tab, 20 a page; a later page answers sooner than an earlier one.</summary>
        public class SlowPhotoCheckServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                var query = (LanvoBex.Mobile.Data.Request.Customer.Cp.PhotoListCheckQueryCondition)args[0];
                var rows = Enumerable.Range(1, 45).Skip((query.PageNum - 1) * query.PageSize).Take(query.PageSize)
                    .Select(n => new LanvoBex.Mobile.Data.Models.Sfa.PhotoCheckItemDto { TableBillID = n }).ToList();
                return Task.Delay(query.PageNum == 1 ? 0 : 300 / query.PageNum)
                    .ContinueWith(_ => new LanvoBex.Mobile.Data.Models.PagedResultDto<LanvoBex.Mobile.Data.Models.Sfa.PhotoCheckItemDto> { Items = rows });
            }
        }

        /// <summary>Photo checks: 3 ongoing; 25 ended, 20 a page. No channel type is found.</summary>
        public class PhotoCheckServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ICustomerService.GetCustomerChannelTypesAsync)) return Task.FromResult(new List<LanvoBex.Mobile.Data.Models.Customer.CustomerChannelTypeLookUpDto>());
                var query = (LanvoBex.Mobile.Data.Request.Customer.Cp.PhotoListCheckQueryCondition)args[0];
                var total = query.Status == ActivityStatusEnum.Underway ? 3 : 25;
                var rows = Enumerable.Range(1, total).Skip((query.PageNum - 1) * query.PageSize).Take(query.PageSize)
                    .Select(n => new LanvoBex.Mobile.Data.Models.Sfa.PhotoCheckItemDto { TableBillID = n, ActivityName = "陈列" + n }).ToList();
                return Task.FromResult(new LanvoBex.Mobile.Data.Models.PagedResultDto<LanvoBex.Mobile.Data.Models.Sfa.PhotoCheckItemDto> { Items = rows });
            }
        }

        /// <summary>Job 11: the achievement bar fills up to the target, the rest shows as overflow (at most one more bar).</summary>
        [Theory]
        [InlineData(0.6, 0.6, 0, "60.0%")]
        [InlineData(1.35, 1, 0.35, "135.0%")]
        [InlineData(2.5, 1, 1, "250.0%")]
        public void Achievement_rate_splits_into_reached_and_overflow(double rate, double normal, double overflow, string text)
        {
            var result = new SaleStoreResultDto { MonthSalePercentage = rate };
            Assert.Equal(normal, result.NormalPercentage, 6);
            Assert.Equal(overflow, result.OverflowPercentage, 6);
            Assert.Equal(text, result.ReachPercentStr);
        }

        /// <summary>Job 12: the salary password is taken once both entries have four digits, and only when they match.</summary>
        [Fact]
        public void Salary_password_setup_refuses_two_different_entries()
        {
            var setting = new SettingSalaryPasswordViewModel { Password = "1234", ConfirmPassword = "123" };
            Assert.False(setting.IsPasswordInputCompleted);

            setting.ConfirmPassword = "1235";
            Assert.True(setting.IsPasswordInputCompleted);
            setting.ConfirmCommand.Execute(null);
            Assert.Equal("两次密码输入不一致，请检查重新输入", setting.ErrorMessage);
        }

        /// <summary>Job 12: a salary type whose rows all fall on the 全部 list's last date lists them (the refresh is not merged into the old list).</summary>
        [Fact]
        public async Task A_salary_type_on_the_lists_last_date_lists_its_rows()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISalaryService, SalaryServer>());
            var detail = new SalaryDetailViewModel();
            for (var i = 0; i < 50 && !(detail.RefreshEnabled && detail.ItemsSource.Count == 2); i++) await Task.Delay(20);

            detail.StartChangeSalaryType(SalaryType.BASIC, "基本工资");
            for (var i = 0; i < 50 && !detail.RefreshEnabled; i++) await Task.Delay(20);
            Assert.Equal("基本工资", Assert.Single(Assert.Single(detail.ItemsSource)).SalaryTypeName);
        }

        /// <summary>The salary server: 全部 has a 05/04 and a 05/03 row, 基本工资 one 05/03 row; one page each.</summary>
        public class SalaryServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ISalaryService.QuerySalarySummaryAsync)) return Task.FromResult(new SalarySummaryDto { SumMoney = 300 });
                static SalaryDetailItemDto Row(int day, SalaryType type, string name) => new SalaryDetailItemDto { StatisticDate = new DateTime(2025, 5, day), RuleType = type, RuleTypeName = name, Amount = 100 };
                var rows = ((LanvoBex.Mobile.Data.Request.Query.QueryPageParams)args[1]).PageNum > 1 ? new List<SalaryDetailItemDto>()
                    : ((LanvoBex.Mobile.Data.Request.Salary.SalaryDetailQueryCondition)args[0]).RuleType == SalaryType.BASIC ? new List<SalaryDetailItemDto> { Row(3, SalaryType.BASIC, "基本工资") }
                    : new List<SalaryDetailItemDto> { Row(4, SalaryType.COMMISSION, "提成"), Row(3, SalaryType.BASIC, "基本工资") };
                return Task.FromResult(new LanvoBex.Mobile.Data.Models.PagedResultDto<SalaryDetailItemDto> { Items = rows });
            }
        }

        /// <summary>Job 13: a daily-chemical employee's chosen route comes from the server with the customers on it.</summary>
        [Fact]
        public async Task Daily_chemical_route_is_read_with_its_customers()
        {
            var sfa = DispatchProxy.Create<ISfaService, RouteServer>();
            DependencyService.RegisterSingleton(sfa);
            var routes = new DailyChemicalCheckService();

            RouteServer.Routes = new List<DailyChemicalRouteResDto>();
            Assert.False(await routes.IsRouteSelectedAsync());

            RouteServer.Routes = new List<DailyChemicalRouteResDto>
            {
                new DailyChemicalRouteResDto { Id = 5, Name = "周一线路", Details = new List<RouteDetail> { new RouteDetail { StandardShopID = 11 }, new RouteDetail { StandardShopID = 12 } } }
            };
            Assert.True(await routes.IsRouteSelectedAsync());
            Assert.Equal("周一线路", routes.CurrentVisitRoute.Name);
            Assert.Equal(new List<long> { 11, 12 }, routes.CurrentVisitRoute.StdCustIds);
        }

        /// <summary>Job 13: signing out while the chosen route is still being read leaves no route for the next user.</summary>
        [Fact]
        public async Task Signing_out_while_the_route_is_read_leaves_no_route()
        {
            var sfa = DispatchProxy.Create<ISfaService, RouteServer>();
            DependencyService.RegisterSingleton(sfa);
            var routes = new DailyChemicalCheckService();
            var reading = new TaskCompletionSource<List<DailyChemicalRouteResDto>>();
            RouteServer.Reading = reading.Task;
            try
            {
                var query = routes.GetSelectedVisiteRouteAsync();
                routes.Reset();
                reading.SetResult(new List<DailyChemicalRouteResDto> { new DailyChemicalRouteResDto { Id = 5, Name = "周一线路" } });
                await query;
                Assert.Null(routes.CurrentVisitRoute);
            }
            finally
            {
                RouteServer.Reading = null;
            }
        }

        /// <summary>Job 13: a paged list, as the chef list, asks once more for a next page that fails to load (offline) and then leaves it failed.</summary>
        [Fact]
        public async Task A_next_page_that_fails_is_asked_for_once_more_then_left_failed()
        {
            var list = new OfflinePages();
            list.RefreshAsync();
            for (var i = 0; i < 50 && list.ItemsSource.Count == 0; i++) await Task.Delay(20);

            list.LoadMoreStatus = LanvoBex.Mobile.Core.Controls.LoadMoreStatus.LOADING;
            await Task.Delay(500);
            lock (list.Pages) Assert.Equal(new[] { 1, 2, 2 }, list.Pages);
            Assert.Equal(LanvoBex.Mobile.Core.Controls.LoadMoreStatus.FAIL, list.LoadMoreStatus);
        }

        /// <summary>Job 13: a paged list, as the chef list, searched again while its first page still loads ends on the newest search.</summary>
        [Fact]
        public async Task A_search_made_while_a_page_loads_is_the_one_the_list_shows()
        {
            var list = new SearchPages { SearchText = "王" };
            list.RefreshAsync();
            list.SearchText = "王面点";
            list.RefreshAsync();
            list.Loading.SetResult(true);
            for (var i = 0; i < 50 && !(list.RefreshEnabled && list.ItemsSource.FirstOrDefault() == "王面点"); i++) await Task.Delay(20);
            Assert.Equal("王面点", Assert.Single(list.ItemsSource));
        }

        /// <summary>One row, the search text a page was asked for with, once loading is let go.</summary>
        private class SearchPages : LanvoBex.Mobile.Core.ViewModels.BaseListPagingViewModel<string>
        {
            public string SearchText;
            public readonly TaskCompletionSource<bool> Loading = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            protected override async Task<List<string>> LoadDataAsync(int pageNumber, System.Threading.CancellationToken cancellationToken = default)
            {
                var text = SearchText;
                await Loading.Task;
                return new List<string> { text };
            }
        }

        /// <summary>A full first page of chefs; every later page fails as it does offline.</summary>
        private class OfflinePages : LanvoBex.Mobile.Core.ViewModels.BaseListPagingViewModel<string>
        {
            public readonly List<int> Pages = new List<int>();

            protected override async Task<List<string>> LoadDataAsync(int pageNumber, System.Threading.CancellationToken cancellationToken = default)
            {
                lock (Pages) Pages.Add(pageNumber);
                await Task.Yield();
                if (pageNumber > 1) throw new System.Net.Http.HttpRequestException("网络不可用");
                return Enumerable.Repeat("厨师", 20).ToList();
            }
        }

        /// <summary>Job 15: the sales-volume web page switches the native query button on and off.</summary>
        [Fact]
        public void Sales_volume_page_lets_the_web_page_disable_the_query()
        {
            var page = new SalesVolumeViewModel();
            page.ChangeQueryEnabled(new Dictionary<string, object> { ["IsEnabled"] = false });
            Assert.False(page.IsQueryEnabled);
            page.ChangeQueryEnabled(new Dictionary<string, object> { ["IsEnabled"] = "true" });
            Assert.False(page.IsQueryEnabled);
        }

        /// <summary>Job 16: a bill's print data lists the sales, then the set-menu items as gifts at ￥0, then the total.</summary>
        [Fact]
        public async Task Bill_print_data_lists_sales_then_gifts()
        {
            var bill = new PrintBillDto
            {
                BillTypeSubName = "车销",
                CustomerName = "西街超市",
                TotalMoeny = "30",
                Products = new List<PrintProductDto>
                {
                    new PrintProductDto { BarCode = "690001", Name = "菜籽油", Quantity = "2", UnitName = "瓶", UnitPrice = "15", SubtotalMoney = "30", OrderItemType = OrderItemType.Bill },
                    new PrintProductDto { BarCode = "690002", Name = "挂面", Quantity = "1", UnitName = "袋", UnitPrice = "5", SubtotalMoney = "5", OrderItemType = OrderItemType.SetMenu },
                }
            };

            var bytes = await bill.GeneratePrintDataAsync("销售订单");
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var text = Encoding.GetEncoding("GBK").GetString(bytes);

            Assert.Contains("销售订单(车销)", text);
            var sale = text.IndexOf("菜籽油", StringComparison.Ordinal);
            var gifts = text.IndexOf("【赠品】", StringComparison.Ordinal);
            Assert.True(sale > 0 && gifts > sale);
            Assert.Contains("挂面\n    1袋  ￥5元  ￥0元", text.Substring(gifts));
            Assert.Contains("合计：￥30元", text);
        }

        /// <summary>A page popped and opened again runs its create step once, not once for each time it was shown.</summary>
        [Fact]
        public void A_page_opened_again_is_created_once()
        {
            var created = 0;
            var page = new LanvoBex.Mobile.Core.Views.Base.BasePage { OnPageCreateCommand = new Command(() => created++) };
            var navigation = new NavigationPage(new ContentPage());
            navigation.PushAsync(page, false).Wait();
            navigation.PopAsync(false).Wait();
            navigation.PushAsync(page, false).Wait();
            Assert.Equal(2, created);
        }

        /// <summary>The sales service's answer for the chosen routes; other calls are not made here.</summary>
        public class RouteServer : DispatchProxy
        {
            public static List<DailyChemicalRouteResDto> Routes;
            public static Task<List<DailyChemicalRouteResDto>> Reading;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ISfaService.GetSelectedDailyChemicalRoutesAsync))
                {
                    return Reading ?? Task.FromResult(Routes);
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 5, customers: the KA list answers the customer page's search; the add page offers each
    /// account header with its business lines, channel types and customer types from the local
    /// store; a new food customer is kept in the local store.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class CustomerListJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "customer-list-tests-" + Guid.NewGuid().ToString("N"));

        static CustomerListJobTests() => Phone.Prepare();

        public CustomerListJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => StoreRoom.Default.DbContext.CloseAsync().Wait();

        /// <summary>KA客户: a name typed in the customer page's search box is the list's query.</summary>
        [Fact]
        public void Ka_list_searches_the_typed_name()
        {
            Phone.SignIn();
            var server = DispatchProxy.Create<IKaService, KaServer>();
            DependencyService.RegisterSingleton(server);
            var page = new Presenter();
            _ = new CustomerKvViewModel(page, "KA客户");

            page.Search("凯瑞");

            var asked = ((KaServer)(object)server).Asked;
            Assert.Contains(asked, condition => condition.CodeName == "凯瑞" && !condition.IsPotential);
        }

        /// <summary>客户's map on 终端客户: a search there reloads the terminals that the map draws.</summary>
        [Fact]
        public async Task Map_reloads_the_terminals_searched_for()
        {
            Phone.SignIn();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, MapTerminalServer>());
            var page = new Presenter();
            var map = new CustomerMapViewModel(page, LanvoBex.Mobile.Core.ViewModels.Customer.Fb.CustomerListTab.DalviTorTerminal, true);

            page.SearchTerminals("鑫园");

            await StartMeJobTests.Until(() => map.DalviTorTerminalList.Count == 1);
            Assert.Equal("鑫园食堂", map.DalviTorTerminalList.Single().Name);
        }

        /// <summary>公海客户 → 筛选 → 拜访状态: 已拜访 asks the server for the visited customers, 未拜访
        /// for the others.</summary>
        [Fact]
        public void High_seas_visit_filter_asks_for_visited_or_not_visited_customers()
        {
            Phone.SignIn();
            AppResources();
            var list = new HighSeasCustomerListViewModel(new CustomerListViewModel(new CustomerViewModel(), "餐饮", null, null), "公海客户").ModelX;
            bool? Ask(string choice)
            {
                var filter = new HighSeasCustomerListFilterViewModel();
                HighSeasFilterParam picked = null;
                filter.FilterStarted = param => picked = param;
                filter.VisitStateItems.First(item => item.Text == choice).ItemClickCommand.Execute(null);
                filter.QueryCommand.Execute(null);
                return list.GenerateQueryCondition(new HighSeasCustomerQueryArgs(null, null, picked, null)).IsVisit;
            }

            Assert.Equal((true, false), (Ask("已拜访"), Ask("未拜访")));
        }

        /// <summary>KA客户 → 筛选: the 合作状态 chips show their texts, and the chip tapped shows as
        /// selected.</summary>
        [Fact]
        public void Ka_filter_chips_show_their_texts_and_selection()
        {
            Phone.SignIn();
            AppResources();
            DependencyService.RegisterSingleton(DispatchProxy.Create<IKaService, KaServer>());
            List<Frame> chips = null;
            PerformanceJobTests.OnMainThread(() => chips = new LanvoBex.Mobile.Core.Views.Customer.CustomerKvFilterPage(_ => { }).Descendants().OfType<Frame>()
                .Where(frame => frame.BindingContext is BaseCooperationItem).ToList());

            PerformanceJobTests.OnMainThread(() => chips[1].GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(chips[1]));

            Assert.Equal(new[] { "已合作", "未合作" }, chips.Select(chip => ((Label)chip.Content).Text));
            Assert.Equal(new[] { Color.White, (Color)Application.Current.Resources["PrimaryColor"] }, chips.Select(chip => chip.BackgroundColor));
        }

        /// <summary>KA客户's filter page made without arguments: back cancels it without a crash.</summary>
        [Fact]
        public void Ka_filter_page_made_without_arguments_takes_back()
        {
            Phone.SignIn();
            AppResources();
            PerformanceJobTests.OnMainThread(() => new LanvoBex.Mobile.Core.Views.Customer.CustomerKvFilterPage().SendBackButtonPressed());
        }

        /// <summary>KA客户 → 筛选 → 客户类型 展开: a type picked beyond the first six stays in the filter
        /// once the list is folded again, and 重置 clears it.</summary>
        [Fact]
        public void Ka_filter_keeps_a_type_picked_in_the_unfolded_list()
        {
            Phone.SignIn();
            DependencyService.RegisterSingleton(DispatchProxy.Create<IKaService, LovServer>());
            var filter = new CustomerKvFilterViewModel();
            filter.Load();
            CustomerKvFilterResult submitted = null;
            filter.SubmitFilterCallback = result => submitted = result;

            filter.ExpandCustomerTypesCommand.Execute(null);
            filter.FilterButtonClickCommand.Execute(filter.CustomerTypes[7]);
            filter.ExpandCustomerTypesCommand.Execute(null);
            filter.SubmitFilterCommand.Execute(null);
            var picked = string.Join(",", submitted.CustomerTypes.Select(type => type.Value));
            filter.RestCommand.Execute(null);
            filter.SubmitFilterCommand.Execute(null);

            Assert.Equal(("KACustType:08", 0), (picked, submitted.CustomerTypes.Count));
        }

        /// <summary>KA customer → 终端分析 → 汇总: the next page that goes on with the open last category
        /// shows its records in that category.</summary>
        [Fact]
        public async Task Consumption_summary_shows_the_next_page_in_the_open_category()
        {
            Phone.SignIn();
            DependencyService.RegisterSingleton(DispatchProxy.Create<IKaService, ConsumptionServer>());
            var summary = new LanvoBex.Mobile.Core.ViewModels.KeyAccount.ConsumptionSummaryViewModel();
            summary.Init(1);
            await StartMeJobTests.Until(() => summary.LoadMoreStatus == LanvoBex.Mobile.Core.Controls.LoadMoreStatus.IDLE && summary.ItemsSource.Count == 1);

            summary.LoadMoreStatus = LanvoBex.Mobile.Core.Controls.LoadMoreStatus.LOADING;

            await StartMeJobTests.Until(() => summary.LoadMoreStatus == LanvoBex.Mobile.Core.Controls.LoadMoreStatus.END);
            PerformanceJobTests.OnMainThread();
            Assert.Equal(21, Assert.Single(summary.ItemsSource).Count);
        }

        /// <summary>KA sale statistics row: a figure that fell shows in the decrease colour with the down
        /// arrow, one that rose in the increase colour with the up arrow.</summary>
        [Fact]
        public void Sale_statistics_row_shows_a_fall_down_and_a_rise_up()
        {
            AppResources();
            var template = typeof(LanvoBex.Mobile.Core.Views.KeyAccount.SaleStatisticsDetailPage).GetNestedType("StatisticsItemTemplate", BindingFlags.NonPublic);
            ViewCell cell = null;
            PerformanceJobTests.OnMainThread(() => cell = (ViewCell)template.GetMethod("LoadDataTemplate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(template, true), null));

            PerformanceJobTests.OnMainThread(() => cell.BindingContext = new Figures { ShipmentMonthOnMonth = -5, ShipmentMonthYearOnYear = 3, ShipmentYearOnYear = -1 });

            var cards = ((StackLayout)cell.View).Children.OfType<Frame>().SelectMany(card => card.Descendants()).Where(view => ((VisualElement)view).Triggers.Count > 0).ToList();
            var down = (Color)Application.Current.Resources["TextColorIncreaseDown"];
            var up = (Color)Application.Current.Resources["TextColorIncreaseUp"];
            Assert.Equal(new[] { down, up, down }, cards.OfType<Label>().Select(label => label.TextColor));
            Assert.Equal(new[] { "ICON_INCREASE_DOWN", "ICON_INCREASE_UP", "ICON_INCREASE_DOWN" }, cards.OfType<Image>().Select(image => (image.Source as FileImageSource)?.File));
        }

        public class Figures
        {
            public bool IsExpand { get; set; } = true;
            public double ShipmentMonthOnMonth { get; set; }
            public double ShipmentMonthYearOnYear { get; set; }
            public double ShipmentYearOnYear { get; set; }
        }

        /// <summary>潜力客户 after the app starts again: the rights saved at the sign-in are read back,
        /// so a KA manager may still edit a potential customer.</summary>
        [Fact]
        public void A_later_start_reads_back_the_rights_saved_at_sign_in()
        {
            Phone.SignIn();
            PermissionServices.SavePermission(new List<LanvoBex.Mobile.Data.Models.Menu.MenuViewDto>
            {
                new LanvoBex.Mobile.Data.Models.Menu.MenuViewDto { Menu = new LanvoBex.Mobile.Data.Models.Menu.MenuDto { Identity = "AppCustomerInfo", PageView = new LanvoBex.Mobile.Data.Models.Menu.PageViewDto
                    { Page = new LanvoBex.Mobile.Data.Models.Menu.PageDto { Functions = new List<LanvoBex.Mobile.Data.Models.Menu.PageFunctionDto> { new() { Code = "KaUpdate", IsGranted = true } } } } } }
            });
            PermissionServices.ClearPermissions();
            Xamarin.Essentials.Preferences.Set(PreferenceService.KeyFastLoginUserName, "sales01");

            _ = new LanvoBex.Mobile.Core.App();

            Assert.True(PermissionServices.CanUpdateKaCustomer);
        }

        /// <summary>消费品 customer → 编辑 → 保存: the save hands on the customer's salesmen and
        /// addresses with the changed fields, since the store replaces them with what it is given.</summary>
        [Fact]
        public async Task A_consumer_goods_edit_keeps_the_customers_salesmen_and_addresses()
        {
            var server = DispatchProxy.Create<ICustomerService, CpServer>();
            DependencyService.RegisterSingleton(server);
            var edit = new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.EditViewModel { Id = (LanvoBex.Mobile.Core.ID)1400102L };
            await edit.Initialize();

            edit.Customer.Telephone = "13900009999";
            edit.SaveCommand.Execute(null);

            var saved = ((CpServer)(object)server).Saved;
            Assert.Equal(("13900009999", 1400001L, "南京市建邺区嘉陵江东街50号"),
                (saved.Telephone, Assert.Single(saved.CustomerEmployeesRels).EmpId, Assert.Single(saved.CustAddress).Address));
        }

        /// <summary>选择客户: a name typed after the search box was cleared is still searched by 客户名称.</summary>
        [Fact]
        public void Choosing_a_customer_searches_a_name_typed_after_a_clear()
        {
            var server = DispatchProxy.Create<ICustomerService, SearchServer>();
            DependencyService.RegisterSingleton(server);
            var pick = new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.CpSelectCustomerViewModel();

            pick.TextClearCommand.Execute(null);
            pick.SearchText = "惠民";
            pick.SearchCommand.Execute(null);

            Assert.Equal("惠民", ((SearchServer)(object)server).Asked.Last());
        }

        /// <summary>新增客户 → N型终端 → 选择N型终端: a terminal chosen before a search that hides it is
        /// committed with the one chosen after the search.</summary>
        [Fact]
        public async Task Terminal_picker_commits_a_choice_that_a_later_search_hides()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, TerminalServer>());
            var pick = new LanvoBex.Mobile.Core.ViewModels.Customer.DalviTorTerminal.SelectDalviTorTerminalViewModel();
            IEnumerable<LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal.DalviTorTerminalInfoDto> committed = null;
            pick.ItemCommited = items => committed = items;
            void Choose(string name) => pick.ItemClickCommand.Execute(new ItemTappedEventArgs(null, pick.ItemsSource.Single(item => item.Name == name), 0));

            pick.Init(null);
            await StartMeJobTests.Until(() => pick.ItemsSource.Count == 2);
            Choose("鑫园食堂");
            pick.SearchText = "批零";
            pick.SearchCommand.Execute(null);
            await StartMeJobTests.Until(() => pick.ItemsSource.Count == 1);
            Choose("鑫源批零部");
            pick.CommitCommand.Execute(null);
            await StartMeJobTests.Until(() => committed != null);

            Assert.Equal(new[] { "鑫源批零部", "鑫园食堂" }, committed.Select(terminal => terminal.Name));
        }

        /// <summary>选择N型终端 with 20 terminals: reaching the end of the list asks for no further
        /// page, so no terminal shows twice.</summary>
        [Fact]
        public async Task Terminal_picker_shows_twenty_terminals_once_at_the_end_of_the_list()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, TwentyTerminalServer>());
            var pick = new LanvoBex.Mobile.Core.ViewModels.Customer.DalviTorTerminal.SelectDalviTorTerminalViewModel();

            pick.Init(null);
            await StartMeJobTests.Until(() => pick.ItemsSource.Count == 20);
            // What the list does when its last row appears.
            if (pick.LoadMoreEnable && pick.LoadMoreStatus == LanvoBex.Mobile.Core.Controls.LoadMoreStatus.IDLE)
                pick.LoadMoreStatus = LanvoBex.Mobile.Core.Controls.LoadMoreStatus.LOADING;
            await Task.Delay(500);

            Assert.Equal(20, pick.ItemsSource.Count);
        }

        /// <summary>dist01 signed in, his 户头 鑫源南京户头 kept on the device, and the device's own services.</summary>
        static async Task<LanvoBex.Mobile.Stores.DbContext.AppStoreContext> NewFormStore()
        {
            Phone.SignIn();
            AppResources();
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 100, Name = "鑫源南京户头", DistributorContractId = 4001, CompanyId = 1, IsValid = true });
            await db.InsertAsync(new DistributorContractEntity { Id = 4001, IsValid = true });
            DependencyService.RegisterSingleton<IBaseDataService>(new LanvoBex.Mobile.Service.Implements.Local.LocalBaseDataService());
            DependencyService.RegisterSingleton<ICustomerService>(new LanvoBex.Mobile.Service.Implements.Local.LocalCustomerService());
            return db;
        }

        /// <summary>消费品 → 新增 (传统渠道) → 保存: the customer type and the region picked on the form
        /// go into the new customer the device keeps.</summary>
        [Fact]
        public async Task A_new_consumer_goods_customer_keeps_the_type_and_region_picked_on_the_form()
        {
            var db = await NewFormStore();
            await db.InsertAsync(new CustomerTypeChannelTypeRelEntity { Id = 1, CustomerTypeId = 31, CustChannelTypeId = 3, BussLineId = 100000041, IsValid = true });
            await db.InsertAsync(new CustomerTypeEntity { Id = 31, Code = "CT31", Name = "便利店", IsValid = true });
            var form = new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.EditViewModel { Customer = { Contactor = "钱店长", Telephone = "13900009501", Address = "南京市玄武区中山路100号" } };
            form.SetupBase(new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.StartupCallbackArgs { CustName = "鑫源中山路便利店", BranchId = 100, BusinessLineId = 100000041, CustChannelTypeId = 3, CustChannelTypeCode = "17679" }, false);
            LanvoBex.Mobile.Core.Controls.DataPickPage Picker() => (LanvoBex.Mobile.Core.Controls.DataPickPage)Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last();

            form.SelectCustTypeCommand.Execute(null);
            var types = (LanvoBex.Mobile.Core.ViewModels.Common.GeneralDataPickViewModel)Picker().Viewmodel;
            await StartMeJobTests.Until(() => types.Items.Count > 0);
            types.SelectCommand.Execute(types.Items[0]);
            form.SelectRegionCommand.Execute(null);
            ((LanvoBex.Mobile.Core.ViewModels.Common.RegionPickViewModel)Picker().Viewmodel).SelectCallback(new LanvoBex.Mobile.Core.ViewModels.Common.RegionPickItemModel { Id = 320102, FullId = "320000/320100/320102", FullName = "江苏省/南京市/玄武区" });
            form.SaveCommand.Execute(null);

            await StartMeJobTests.Until(() => db.Table<CustomerEntity>().CountAsync().Result == 1);
            var stored = await db.Table<CustomerEntity>().FirstAsync();
            Assert.Equal(("鑫源中山路便利店", 31L, 320102L, "江苏省/南京市/玄武区"), (stored.Name, stored.CustTypeId, stored.RegionId, stored.RegionFullName));
        }

        /// <summary>消费品 → 新增 (现代渠道) → 客户系统: the system picked on the form goes into the new
        /// customer the device keeps, so the channel's rule 客户系统必选 is met.</summary>
        [Fact]
        public async Task A_new_modern_channel_customer_keeps_the_system_picked_on_the_form()
        {
            var db = await NewFormStore();
            await db.InsertAsync(new RegionEntity { Id = 320102, Level = 3, FullPath = "320000/320100/320102", FullName = "江苏省/南京市/玄武区", IsValid = true });
            await db.InsertAsync(new CustomerSystemEntity { Id = 1, Code = "SYS01", Name = "示例连锁系统", IsValid = true });
            var form = new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.EditViewModel { Customer = { Code = "XD001", CustTypeId = 21, Contactor = "孙经理", Telephone = "13900000555", Address = "南京市玄武区中山路1号" } };
            form.SetupBase(new LanvoBex.Mobile.Core.ViewModels.Customer.Cp.StartupCallbackArgs { CustName = "测试超市丙", BranchId = 100, BusinessLineId = 100000041, CustChannelTypeId = 2, CustChannelTypeCode = "17681", RegionId = 320102 }, false);

            form.SelectCustomerSystemCommand.Execute(null);
            var systems = (LanvoBex.Mobile.Core.ViewModels.Customer.Common.CustomerSystemPickViewModel)((LanvoBex.Mobile.Core.Controls.DataPickPage)Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last()).Viewmodel;
            await StartMeJobTests.Until(() => systems.Items.Count > 0);
            systems.SelectCommand.Execute(new ItemTappedEventArgs(null, systems.Items[0], 0));
            form.SaveCommand.Execute(null);

            await StartMeJobTests.Until(() => db.Table<CustomerCpDetailEntity>().CountAsync().Result == 1);
            Assert.Equal(("示例连锁系统", 1L), (form.Customer.CustomerSystemName, (await db.Table<CustomerCpDetailEntity>().FirstAsync()).CustomerSystemId));
        }

        /// <summary>待上传数据 → 手动上传: a consumer-goods customer created on the device is one record to
        /// upload; its bills, orders, visits and checks, looked up by the customers' ids, are none.</summary>
        [Fact]
        public async Task A_new_consumer_goods_customer_is_counted_for_its_upload()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new CustomerEntity { Id = 9500001, Type = 1, Name = "鑫源中山路便利店", BussLineId = 100000041, State = EntityState.Added, IsValid = true });
            await db.InsertAsync(new CustomerCpDetailEntity { Id = 9500001, BussLineId = 100000041, IsValid = true });
            LanvoBex.Mobile.Service.Core.RequestApiManager.Current.Host = "http://127.0.0.1:1";

            Assert.Equal(1, await new LanvoBex.Mobile.Core.Services.DataImplement.RemoteDataUploadService().UploadCreateCpCustomerCountAsync());
        }

        /// <summary>营业所客户 → 编辑: the form shows the customer's main contact and its region, so a
        /// save needs no region picked again.</summary>
        [Fact]
        public void Subsidiary_edit_form_reads_the_customers_main_contact()
        {
            var customer = new LanvoBex.Mobile.Data.Models.Customer.Subsidiary.SubsidiaryCustomerDto
            {
                CustContact = new List<Custcontact> { new Custcontact { AddrTypeId = CustContactType.MainContact, CustContactor = "周经理", FullRegionName = "江苏省/南京市/玄武区", FullRegionId = "320000/320100/320102" } }
            };
            var region = new LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary.CustomerAdminRegionModel();

            region.SetRegionFormSubsidiaryCustomer(customer);

            Assert.Equal(("周经理", "江苏省/南京市/玄武区", 1), (customer.GetMainCustContact().CustContactor, region.FullRegionName, customer.CustContact.Count));
        }

        /// <summary>竞品填报 → 修改 → 竞品厂商: the picker asks for the manufacturers of the product's
        /// line (食用油, 1) only.</summary>
        [Fact]
        public async Task Manufacturer_picker_asks_for_the_products_line()
        {
            var server = DispatchProxy.Create<ICustomerService, FactoryServer>();
            DependencyService.RegisterSingleton(server);
            var picker = new SelectCompetionProductFactoryViewModel(1, 0);

            picker.PageAddedCommand.Execute(null);

            var asked = ((FactoryServer)(object)server).Asked;
            await StartMeJobTests.Until(() => asked.Count > 0);
            Assert.Equal(new List<long> { 1 }, asked[0].ProductlineIds);
        }

        /// <summary>竞品填报 → 修改 with the server out of reach: the form is left after the toast,
        /// so its 提交 cannot add the product again as a new one.</summary>
        [Fact]
        public async Task An_edit_whose_product_fails_to_load_leaves_the_form()
        {
            AppResources();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, UnreachableServer>());
            var navigation = new NavigationPage(new ContentPage());
            ((LanvoBex.Mobile.Core.App)Application.Current).NaviPage = navigation;
            try
            {
                await navigation.PushAsync(new ContentPage());
                var form = new UpdateCompetionProductViewModel(new CompetionListItemDto { Id = 1400801, Name = "某牌花生油5L" }, "川味小馆", 50001);

                form.PageAddedCommand.Execute(null);

                await StartMeJobTests.Until(() => navigation.Navigation.NavigationStack.Count == 1);
            }
            finally
            {
                ((LanvoBex.Mobile.Core.App)Application.Current).NaviPage = null;
            }
        }

        /// <summary>电商客户's detail: its labels are looked up as the page looks them up, and show
        /// their texts, not their keys.</summary>
        [Fact]
        public void E_commerce_detail_labels_have_their_texts()
        {
            var keys = new[] { "StoreAbbName", "CustomerStatistics", "TotalVistiCount", "TotalActiveCount", "CustomerRecord", "VisitRecord" };

            var texts = keys.Select(key => (string)((Xamarin.Forms.Xaml.IMarkupExtension)new LanvoBex.Mobile.Core.Localizations.LocalizationExtension { Text = key }).ProvideValue(null));

            Assert.Equal(new[] { "门店简称：", "客户统计", "累计拜访次数", "累计活动次数", "客户记录", "拜访记录" }, texts);
        }

        /// <summary>新增客户 → 所属客户: each branch of the downloaded base data, named, with its
        /// distributor and the food line's channel and customer types under it.</summary>
        [Fact]
        public async Task Add_page_offers_each_account_header_with_its_lines_channels_and_types()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 100, SrcMdpId = 100, Name = "南京分公司", Code = "B100", DistributorId = 3001, IsValid = true });
            await db.InsertAsync(new BranchBusinessLineRelEntity { Id = 1, CustMdpId = 100, BussLineId = 100000042, IsValid = true });
            await db.InsertAsync(new BusinessLineEntity { Id = 100000042, Code = "BL002", Name = "餐饮", IsValid = true });
            await db.InsertAsync(new CustomerChannelTypeEntity { Id = 1, Code = "17680", Name = "餐饮渠道", IsValid = true });
            await db.InsertAsync(new CustomerTypeChannelTypeRelEntity { Id = 1, CustomerTypeId = 11, CustChannelTypeId = 1, BussLineId = 100000042, IsValid = true });
            await db.InsertAsync(new CustomerTypeEntity { Id = 11, Code = "CT11", Name = "中式餐厅", CustomerTypeGroup = "1", IsValid = true });

            var headers = await StoreRoom.Default.GetService<CustomerAppService>().GetCompBranchListAsync();

            var header = Assert.Single(headers);
            Assert.Equal((100L, "南京分公司", 3001L), (header.Id, header.Name, header.DistributorId));
            var line = Assert.Single(header.BusinessLineInfos);
            var channel = Assert.Single(line.ChannelTypeInfos);
            Assert.Equal(("餐饮", "餐饮渠道", "中式餐厅"), (line.Name, channel.Name, Assert.Single(channel.CustomerTypeInfos).Name));
        }

        /// <summary>提交 on the add page: the new food customer, who has no billing information yet,
        /// is written to the local store with its store address.</summary>
        [Fact]
        public async Task A_new_food_customer_is_kept_locally()
        {
            await StoreRoom.Default.DbContext.InsertAsync(new BranchEntity { Id = 100, Name = "南京分公司", DistributorId = 3001, CompanyId = 1, IsValid = true });

            var created = await StoreRoom.Default.GetService<CustomerAppService>().CreateCustomer(new CustomerDetailDto
            {
                Name = "鑫源小厨",
                CompBranchId = 100,
                CustomerExt = new Customerext { IsDalviTorCust = false, Latitude = 32.05, Longitude = 118.79 },
                CustContact = new List<Custcontact>
                {
                    new Custcontact { AddrTypeId = CustContactType.StorePrimary, RegionId = 320102, FullRegionId = "320000/320100/320102", Address = "南京市玄武区太平北路66号", CustContactor = "赵师傅", ContactTel = "13900001466" }
                },
                CustomerEmployeesRel = new List<CustomerEmployeeRelDto>(),
                CustomerPhotos = new List<CustomerPhotoDto>(),
            });

            var stored = await StoreRoom.Default.GetService<LanvoBex.Mobile.Stores.Service.CustomerService>().GetEntityAsync(created.Id);
            Assert.Equal(("鑫源小厨", "南京市玄武区太平北路66号"), (stored.Name, stored.Address));
        }

        /// <summary>The app's resources (App.xaml) that the pages look up, without the start that
        /// App's constructor runs.</summary>
        internal static void AppResources()
        {
            if (Application.Current is LanvoBex.Mobile.Core.App) return;
            var app = (LanvoBex.Mobile.Core.App)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(LanvoBex.Mobile.Core.App));
            typeof(Application).GetConstructor(Type.EmptyTypes).Invoke(app, null);
            typeof(LanvoBex.Mobile.Core.App).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
            Application.Current = app;
        }

        /// <summary>餐饮 customer → 拜访活动 → 筛选: 已回复 shows the visits that have replies, 待回复 the
        /// others.</summary>
        [Fact]
        public async Task Subsidiary_visit_reply_filter_shows_replied_or_waiting_visits()
        {
            Phone.SignIn();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ICustomerService, VisitActiveServer>());
            async Task<string> Shown(LanvoBex.Mobile.Data.Models.VisitActive.VisitActiveReplyType reply)
            {
                var detail = new LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary.SubsidiaryCustomerVisitActiveDetailViewModel();
                detail.CommitFilterCommand.Execute(new ClientCustomerVisitActiveFilterParam { ReplyType = reply, VisitOrActiveType = LanvoBex.Mobile.Data.Models.VisitActive.VisitType.Visit });
                for (var i = 0; i < 100 && !detail.ItemsSource.Any(); i++) await Task.Delay(20);
                return string.Join(",", detail.ItemsSource.OfType<LanvoBex.Mobile.Core.Models.VisitActive.VisitHeader>().Select(header => header.VisitContent));
            }

            Assert.Equal(("已回复的拜访", "待回复的拜访"),
                (await Shown(LanvoBex.Mobile.Data.Models.VisitActive.VisitActiveReplyType.ALREADY_REPLY), await Shown(LanvoBex.Mobile.Data.Models.VisitActive.VisitActiveReplyType.WAITING_REPLY)));
        }

        /// <summary>门店下载 → 城市: each search looks through every city, not only the last search's matches.</summary>
        [Fact]
        public async Task City_search_looks_through_every_city_each_time()
        {
            Phone.SignIn();
            DependencyService.RegisterSingleton(DispatchProxy.Create<IBaseDataService, CityServer>());
            var download = new LanvoBex.Mobile.Core.ViewModels.User.CustomerDownLoadMainViewModel();
            for (var i = 0; i < 100 && download.CityItemSource.Count < 2; i++) await Task.Delay(20);

            download.SearchText = "南京";
            download.SearchCommand.Execute(null);
            download.SearchText = "苏州";
            download.SearchCommand.Execute(null);

            Assert.Equal("苏州市", Assert.Single(download.CityItemSource).Title);
        }

        /// <summary>选择城市 → 最近访问城市: the city tapped is handed on and recorded by its id.</summary>
        [Fact]
        public async Task A_recently_visited_city_is_picked_by_its_id()
        {
            Phone.SignIn();
            var server = DispatchProxy.Create<IBaseDataService, RecentCityServer>();
            DependencyService.RegisterSingleton(server);
            var picker = new LanvoBex.Mobile.Core.ViewModels.CustomerCityPickViewModel();
            LanvoBex.Mobile.Core.ViewModels.City picked = null;
            picker.SelectAction = city => picked = city;
            await StartMeJobTests.Until(() => picker.RecentlyUsedCities.Count > 0);

            picker.SelectCommand.Execute(picker.RecentlyUsedCities[0]);

            Assert.Equal((320100L, 320100L), (picked.Id, ((RecentCityServer)(object)server).Recorded));
        }

        /// <summary>The user's recently visited city: 南京市; and the city recorded as visited.</summary>
        public class RecentCityServer : DispatchProxy
        {
            public long Recorded;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case nameof(IBaseDataService.GetRegionsAsync): return Task.FromResult(new List<LanvoBex.Mobile.Data.Models.BaseData.RegionDto>());
                    case nameof(IBaseDataService.GetRecentlyVisitedCitiesAsync):
                        return Task.FromResult(new List<LanvoBex.Mobile.Data.Models.BaseData.RegionDto> { new LanvoBex.Mobile.Data.Models.BaseData.RegionDto { Id = 320100, Name = "南京市" } });
                    case nameof(IBaseDataService.CreateUserVisitCityAsync): Recorded = (long)args[2]; return Task.CompletedTask;
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>The cities of the shop download: 南京市 and 苏州市.</summary>
        public class CityServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(IBaseDataService.GetCitiesAsync)
                    ? Task.FromResult(new[] { "南京市", "苏州市" }.Select(name => new LanvoBex.Mobile.Data.Models.BaseData.RegionLevelDto { Name = name, FullPath = "江苏省/" + name }).ToList())
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>The customer page as the KA list sees it: it raises the query of the search box.</summary>
        private class Presenter : ICustomerListPresenter
        {
            public event EventHandler<TabChangedEventArgs> CustomerListTabChanged;
            public event EventHandler<CustomerClientQueryArgs> QueryCustomerClientParamChanged;
            public event EventHandler<CustomerKvQueryArgs> QueryCustomerKvParamChanged;
            public event EventHandler<CustomerPotentinalQueryArgs> QueryCustomerPotentialParamChanged;
            public event EventHandler<HighSeasCustomerQueryArgs> QueryHighSeasCustomerParamChanged;
            public event EventHandler<SubsidiaryCustomerClientQueryArgs> SubsidiaryCustomerParamChanged;
            public event EventHandler<CustomerClientQueryArgs> DalviTorTerminalFilterParamChanged;
            public event EventHandler<AMapLocationInfo> LocationChanged;
            public Action<FilterOpenStateArgs> FilterOpenStateChanged { get; set; }
            public Page LandScapePageDetail { get; set; }

            public void Search(string keyword) =>
                QueryCustomerKvParamChanged?.Invoke(this, new CustomerKvQueryArgs(null, keyword, null, new LanvoBex.Mobile.Core.Models.Map.Latlng(0, 0)));

            public void SearchTerminals(string keyword) =>
                DalviTorTerminalFilterParamChanged?.Invoke(this, new CustomerClientQueryArgs("CodeOrName", keyword, null, new LanvoBex.Mobile.Core.Models.Map.Latlng(0, 0)));
        }

        /// <summary>The store behind the consumer-goods edit page: one customer, and the update it is given.</summary>
        public class CpServer : DispatchProxy
        {
            public LanvoBex.Mobile.Data.Request.Customer.CustomerCpUpdateDto Saved;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ICustomerService.GetCpCustomerAsync))
                    return Task.FromResult(new CustomerCpDto
                    {
                        Name = "鑫源批零部", BranchId = 1400001, RegionId = 320105, Address = "南京市建邺区嘉陵江东街50号", Contactor = "郑店长", Telephone = "13900001402",
                        CustomerEmployeesRels = new List<CustomerEmployeeRelDto> { new CustomerEmployeeRelDto { CustId = 1400102, EmpId = 1400001, IsDefault = true } },
                        CustAddress = new List<CustomerAddressDto> { new CustomerAddressDto { Address = "南京市建邺区嘉陵江东街50号" } },
                    });
                if (targetMethod.Name == nameof(ICustomerService.UpdateAsync) && args[0] is LanvoBex.Mobile.Data.Request.Customer.CustomerCpUpdateDto update)
                {
                    Saved = update;
                    return Task.FromResult(new CreateCustomerResultDto { Id = update.Id });
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>A 餐饮 customer's visits: one with a reply, one waiting for it.</summary>
        public class VisitActiveServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ICustomerService.QuerySubsidiryCustomerVisitActiveDetailAsync))
                    return Task.FromResult(new PagedResultDto<LanvoBex.Mobile.Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto>
                    {
                        Items = new List<LanvoBex.Mobile.Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto>
                        {
                            new LanvoBex.Mobile.Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto { Id = 1, VisitDescribe = "已回复的拜访", VisitReplyCount = 1 },
                            new LanvoBex.Mobile.Data.Models.Customer.Visit.SubsidiaryCustomerVisitOrActiveResultDto { Id = 2, VisitDescribe = "待回复的拜访", VisitReplyCount = 0 },
                        }
                    });
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>dist01's terminals, 鑫园食堂 and 鑫源批零部, of the code or name searched.</summary>
        public class TerminalServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(ICustomerService.QueryDalviTorTerminalInfoListAsync)
                    ? Task.FromResult(new[] { (1400101L, "F1400101", "鑫园食堂"), (1400102L, "C1400102", "鑫源批零部") }
                        .Where(t => t.Item3.Contains(((LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal.DalviTorTerminalQueryCondition)args[0]).CodeOrName ?? ""))
                        .Select(t => new LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal.DalviTorTerminalInfoDto { Id = t.Item1, Code = t.Item2, Name = t.Item3 }).ToList())
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>The N-type terminals of the 终端客户 list, found by code or name.</summary>
        public class MapTerminalServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(ICustomerService.QueryDalviTorTerminalListAsync)
                    ? Task.FromResult(new PagedResultDto<CustomerQueryRetDto> { Items = new[] { "鑫园食堂", "鑫源批零部" }
                        .Where(name => name.Contains(((LanvoBex.Mobile.Data.Request.Customer.CustomerQueryCondition)args[0]).CodeOrName ?? "")).Select(name => new CustomerQueryRetDto { Name = name }).ToList() })
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>Twenty terminals, 终端01 to 终端20, whatever is searched.</summary>
        public class TwentyTerminalServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(ICustomerService.QueryDalviTorTerminalInfoListAsync)
                    ? Task.FromResult(Enumerable.Range(1, 20).Select(i => new LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal.DalviTorTerminalInfoDto { Id = i, Name = "终端" + i.ToString("00") }).ToList())
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>The competitors' manufacturers: it records each lookup's condition and answers no rows.</summary>
        public class FactoryServer : DispatchProxy
        {
            public readonly List<LanvoBex.Mobile.Data.Request.Customer.CompetionFactoryQueryCondition> Asked = new List<LanvoBex.Mobile.Data.Request.Customer.CompetionFactoryQueryCondition>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ICustomerService.QueryCompetionFactoriesAsync))
                {
                    Asked.Add((LanvoBex.Mobile.Data.Request.Customer.CompetionFactoryQueryCondition)args[0]);
                    return Task.FromResult(new List<CompetionFactoryDto>());
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>A server out of reach: the competitive product's detail fails as a refused connection does.</summary>
        public class UnreachableServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(ICustomerService.QueryCompetionProuctDetailAsync)
                    ? Task.FromException<CompetionProductDto>(new System.Net.Http.HttpRequestException("Connection refused (127.0.0.1:5080)"))
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>The consumer-goods customer search: it records each query's name and answers no rows.</summary>
        public class SearchServer : DispatchProxy
        {
            public readonly List<string> Asked = new List<string>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(ICustomerService.CpCustomerSearchAsync))
                {
                    Asked.Add(((LanvoBex.Mobile.Data.Request.Customer.CpCustomerQueryCondition)args[0]).CodeOrName);
                    return Task.FromResult(new List<CustomerQueryRetDto>());
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>The KA filter's server: eight KA customer types, 01 to 08.</summary>
        public class LovServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == nameof(IKaService.QueryLovValuesAsync)
                    ? Task.FromResult(new LovTypeResultDto { Items = Enumerable.Range(1, 8).Select(i => new LovTypeDto { LovTypeCode = "KACustType", Code = i.ToString("00"), Name = "类型" + i, IsValid = true }).ToList() })
                    : throw new NotSupportedException(targetMethod.Name);
        }

        /// <summary>The 汇总 of a KA customer: 20 records of 调味品 on page 1, one more on page 2.</summary>
        public class ConsumptionServer : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IKaService.QueryConsumptionSummaryAsync))
                {
                    var count = ((QueryPageParams)args[1]).PageNum == 1 ? 20 : 1;
                    return Task.FromResult(new List<LanvoBex.Mobile.Data.Models.KeyAccount.Consumption.ConsumptionGroupInfoDto> { new() { CategoryName = "调味品",
                        KaCompetitiveSurveyListDtos = Enumerable.Range(0, count).Select(_ => new LanvoBex.Mobile.Data.Models.KeyAccount.Consumption.ConsumptionInfoDto()).ToList() } });
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }

        /// <summary>The KA list's server: it records each list query and answers no rows.</summary>
        public class KaServer : DispatchProxy
        {
            public readonly List<KvCustomerListQueryCondition> Asked = new List<KvCustomerListQueryCondition>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IKaService.QueryKvCustomerListAsync))
                {
                    Asked.Add(((KvCustomerListQueryCondition)args[0]).Clone());
                    return Task.FromResult(new PagedResultDto<CustomerKvListItemDto> { Items = new List<CustomerKvListItemDto>() });
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Home;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 7, orders: a bill draft finds its bill sub-type by its code, the 已选 popup and 修改产品
    /// show and edit the cart's lines, a restored draft's line keeps its quantity in 添加产品, a
    /// purchase order ends on its success page, the bill form shows the bill's number, and the home
    /// page's jump to the pick-up bills shows the orders tab with the dates.
    /// </summary>
    [Collection("XamarinForms")]
    public class OrderFlowJobTests
    {
        static OrderFlowJobTests()
        {
            Phone.Prepare();
            // The popups look their converters up in the app's resources, as App's
            // InitializeComponent builds them.
            if (Application.Current is not App)
            {
                var app = (App)RuntimeHelpers.GetUninitializedObject(typeof(App));
                typeof(Application).GetConstructor(Type.EmptyTypes).Invoke(app, null);
                typeof(App).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
                Application.Current = app;
            }
        }

        /// <summary>The server knows none of the products (the lines keep the cart's names).</summary>
        private class NoProducts : ProductService
        {
            public override Task<Tuple<long, List<ProductDto>>> GetProductsAsync(ProductQueryCondition condition, int index, int pageSize = 20, CancellationToken cancellationToken = default) =>
                Task.FromResult(Tuple.Create(0L, new List<ProductDto>()));

            public override Task<List<ProductDto>> GetProductsAsync(List<long> productIds, bool includeUnits = false, CancellationToken cancellationToken = default) =>
                Task.FromResult(new List<ProductDto>());
        }

        private static CartItem Line(long productId, string name, SedoProductBindType bindType = SedoProductBindType.NoBind)
        {
            var line = new CartItem { ProductId = productId, ProductName = name, ItemType = OrderItemType.Bill, WarehouseId = 7 };
            line.BindRule = new LanvoBex.Mobile.Core.Models.Sedo.BindRuleInfo { BindType = bindType };
            line[1] = new CartItemUnit { UnitId = 1, UnitName = "袋", UnitType = UnitTypeEnum.MinUnit, MinFactor = 1, Quantity = 2, Price = 68 };
            line.Batches.Add(line.DefaultBatch);
            return line;
        }

        private static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        /// <summary>The 已选 popup lists the cart's lines of its item type, of every bind type.</summary>
        [Fact]
        public async Task The_selected_popup_lists_the_lines_of_its_item_type()
        {
            DependencyService.RegisterSingleton<IProductService>(new NoProducts());
            CartService.Current.Reset();
            try
            {
                CartService.Current.AddOrUpdateItem(Line(1, "长粒香米10kg"));
                CartService.Current.AddOrUpdateItem(Line(2, "花生油5L", SedoProductBindType.Bind));
                var gift = Line(3, "食盐400g");
                gift.ItemType = OrderItemType.Gift;
                CartService.Current.AddOrUpdateItem(gift);

                var popup = new SelectedProductsList(OrderItemType.Bill, false);
                await ((SelectedProductViewModel)popup.BindingContext).Initialize();

                var names = Descendants(popup).OfType<Label>().Select(label => label.Text).ToList();
                Assert.Contains("长粒香米10kg", names);
                Assert.Contains("花生油5L", names);
                Assert.DoesNotContain("食盐400g", names);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>
        /// 修改产品 on a delivery bill's confirm page edits the line's units: the quantity typed there
        /// is the cart line's after 确定, and the bill's draft (not a purchase order's) keeps it.
        /// </summary>
        [Fact]
        public async Task Modifying_a_line_changes_its_quantity_in_the_cart()
        {
            DependencyService.RegisterSingleton<IProductService>(new NoProducts());
            var drafts = NewDrafts();
            try
            {
                CartService.Current.AddOrUpdateItem(Line(1, "长粒香米10kg"));
                var page = new LanvoBex.Mobile.Core.Views.Sales.ProductModifyPage(3, 1, 4, 5, 6, OrderTypeEnum.Sedo, OrderItemType.Bill, BusinessLineEnum.Cp, isNeedCheckStock: false);

                Descendants(page).OfType<Entry>().Single(entry => entry.Placeholder == "数量").Text = "5";
                await ((AsyncCommand)((ProductModifyBaseViewModel)page.BindingContext).SubmitCommand).ExecuteAsync();

                Assert.Equal(5m, CartService.Current.Find(1, OrderItemType.Bill, SedoProductBindType.NoBind).Units.Single().Quantity);
                for (var wait = 0; wait < 50 && drafts.Saved == null; wait++) await Task.Delay(100);
                Assert.Equal(5m, Assert.Single(drafts.Saved.SeDoDetls).Quantity);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>
        /// 添加产品 of the 消费品提单 form (its list has the sale order's value) writes the bill's draft
        /// after a change, so a restored line's changed quantity is kept.
        /// </summary>
        [Fact]
        public async Task The_bill_forms_product_list_keeps_a_changed_line_in_the_draft()
        {
            var drafts = NewDrafts();
            try
            {
                CartService.Current.AddOrUpdateItem(Line(1, "花生油5L"));
                var list = new LanvoBex.Mobile.Core.ViewModels.Sales.ProductListViewModel { BillConfig = new BillConfig { OrderType = OrderTypeEnum.CP, CustomerId = 1400102 } };

                typeof(ProductListBaseViewModel).GetMethod("UpdateCartIntoDraft", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, null);

                for (var wait = 0; wait < 50 && drafts.Saved == null; wait++) await Task.Delay(100);
                Assert.Equal(2m, Assert.Single(drafts.Saved.SeDoDetls).Quantity);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>
        /// A bill draft restored after a restart puts its line in the cart as UpdateCurrentCartAsync
        /// does (the detail's quantity on the unit): 添加产品 shows that line with its 3瓶.
        /// </summary>
        [Fact]
        public void A_restored_draft_line_keeps_its_quantity_in_the_product_list()
        {
            var product = new ProductDto { Id = 60001, Name = "花生油5L", MinFactor = 1, Units = new List<ProductUnitItemDto> { new ProductUnitItemDto { UnitId = 1, UnitName = "瓶", UnitType = UnitTypeEnum.MinUnit, UnitFactor = 1 } } };
            var restored = CartItem.FromProduct(product, OrderItemType.Bill);
            restored[1].Quantity = 3;
            CartService.Current.Initialize(new[] { (restored, OrderItemType.Bill) });
            try
            {
                var line = new BaseProductItemModel(OrderTypeEnum.Sedo, OrderItemType.Bill) { CartItem = CartService.Current.Find(60001, OrderItemType.Bill, SedoProductBindType.Common) };
                Assert.Equal(3m, line.Units.Single().Quantity);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>The server's bill sub-types: 101 and 102 of the sale bills (BillType 5).</summary>
        private class BillTypes : BaseDataService
        {
            public readonly List<long[]> Asked = new List<long[]>();

            public override Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition typeQuery, CancellationToken cancellationToken = default)
            {
                Asked.Add(typeQuery.BillTypeIds);
                var rows = new[] { (Class: 5L, Id: 25L, Code: "101"), (Class: 5L, Id: 26L, Code: "102") };
                return Task.FromResult(rows.Where(r => typeQuery.BillTypeIds.Contains(r.Class))
                    .Select(r => new BillTypeDto { Id = r.Id, Code = r.Code, IsValid = true }).ToList());
            }

            public override Task<List<SystemRetDto>> GetSystemParametersCustomerSharingAsync(LanvoBex.Mobile.Data.Request.BaseData.SysParamQueryCondition condition) =>
                Task.FromResult(new List<SystemRetDto>());
        }

        /// <summary>The server's drafts for a fresh draft service and an empty cart.</summary>
        static Drafts NewDrafts()
        {
            var drafts = new Drafts();
            DependencyService.RegisterSingleton<ISedoOrderService>(drafts);
            typeof(BillDraftService).GetMethod("ResetService", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(BillDraftService.Current, null);
            CartService.Current.Reset();
            return drafts;
        }

        /// <summary>The server's drafts: there is none yet, the saved one is kept.</summary>
        private class Drafts : SedoOrderService
        {
            public SeDoCreateOrUpdateDto Saved;

            public override Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto dto) => Task.FromResult<SeDoEditRetDto>(null);

            public override Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
            {
                Saved = dto;
                return Task.FromResult(new SedoDetailResult());
            }
        }

        [Fact]
        public async Task A_bill_draft_finds_its_bill_sub_type_by_code()
        {
            var server = new BillTypes();
            var drafts = new Drafts();
            DependencyService.RegisterSingleton<IBaseDataService>(server);
            DependencyService.RegisterSingleton<ISedoOrderService>(drafts);
            var draftService = new BillDraftService();

            await draftService.UpdateSedoOrderDraftAsync(new BillConfig { OrderType = OrderTypeEnum.Sedo, BillType = "101" });
            Assert.Equal(25, drafts.Saved.BillTypeSubId);
            // One query, by the sale bills' class; an unknown code gives the empty type.
            Assert.Equal(new[] { 5L }, Assert.Single(server.Asked));
            await draftService.UpdateSedoOrderDraftAsync(new BillConfig { OrderType = OrderTypeEnum.Sedo, BillType = "999" });
            Assert.Equal(BillTypeDto.EMPTY.Id, drafts.Saved.BillTypeSubId);
        }

        /// <summary>
        /// A bill opened from 订单 to edit it (a BillId) shows its lines and writes no draft of its
        /// customer, so the next new bill for that customer doesn't start with those lines.
        /// </summary>
        [Fact]
        public async Task An_edited_bills_lines_are_no_draft_of_its_customer()
        {
            DependencyService.RegisterSingleton<IBaseDataService>(new BillTypes());
            var drafts = NewDrafts();
            try
            {
                var confirm = new LanvoBex.Mobile.Core.ViewModels.Sales.SubmitConfirmViewModel(false, BusinessLineEnum.Cp);
                var config = new BillConfig { BillId = 9850001, CustomerId = 1400102, DistributorId = 1400001, CompanyId = 1400001, OrderType = OrderTypeEnum.Sedo };
                typeof(LanvoBex.Mobile.Core.ViewModels.Sales.SubmitConfirmViewModel).GetField("_billConfig", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(confirm, config);
                var line = Line(60001, "花生油5L");
                CartService.Current.AddOrUpdateItem(line);

                // The form shows the bill's line as its ConvertToOrderItem does, and saves after a
                // line's removal as its HandleCartChanged does.
                _ = new LanvoBex.Mobile.Core.ViewModels.Sales.SedoOrderItemViewModel(confirm, 60001, OrderItemType.Bill, OrderTypeEnum.Sedo, 0, config) { CartItem = line };
                typeof(LanvoBex.Mobile.Core.ViewModels.Sales.SubmitConfirmViewModel).GetMethod("UpdateDraftAsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(confirm, null);

                for (var wait = 0; wait < 20 && drafts.Saved?.CustId != 1400102; wait++) await Task.Delay(100);
                Assert.NotEqual(1400102, drafts.Saved?.CustId);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>
        /// A food bill is submitted once the customer has a contact: the confirm screen's check
        /// passes then and refuses with its message without one.
        /// </summary>
        [Fact]
        public void A_food_bills_check_passes_with_a_contact_and_names_a_missing_one()
        {
            var customer = new LanvoBex.Mobile.Core.ViewModels.Common.FbCustomerInfoViewModel(OrderTypeEnum.SaleOrder)
            {
                IsLocal = true, Contact = "钱经理", PhoneNumber = "13900001401"
            };
            Assert.True(customer.CheckFilled(false, out var message));
            Assert.Null(message);

            customer.PhoneNumber = null;
            Assert.False(customer.CheckFilled(false, out message));
            Assert.Equal("请填写联系方式", message);
        }

        /// <summary>
        /// A new consumer-goods bill, which its check lets through before the customer has loaded,
        /// is generated with the company its config gave.
        /// </summary>
        [Fact]
        public async Task A_new_consumer_goods_bill_is_generated_before_its_customer_has_loaded()
        {
            DependencyService.RegisterSingleton<IBaseDataService>(new BillTypes());
            var customer = new CpCustomerInfoViewModel(OrderTypeEnum.Sedo)
            {
                IsLocal = true, CompanyId = 1400001, Contact = "郑店长", PhoneNumber = "13900001402", BillType = "101"
            };
            Assert.True(customer.CheckFilled(false, out _));

            var dto = await customer.GenerateSedoAsync();
            Assert.Equal(1400001, dto.CompanyId);
        }

        /// <summary>The server saves the purchase order under its id and number.</summary>
        private class SavedOrders : SaleOrderService
        {
            public override Task<LanvoBex.Mobile.Data.Models.SaleOrder.SaleOrderQueryRetDto> CreateAsync(LanvoBex.Mobile.Data.Models.SaleOrder.SaleOrderCreateOrUpdateDto dto, bool forceRemote) =>
                Task.FromResult(new LanvoBex.Mobile.Data.Models.SaleOrder.SaleOrderQueryRetDto { Id = 9, BillNo = "SO2025060500011", TotalAmount = 136 });
        }

        /// <summary>A purchase order submitted from its confirm page ends on its success page, the pages between it and the root gone.</summary>
        [Fact]
        public async Task A_submitted_purchase_order_shows_its_success_page()
        {
            DependencyService.RegisterSingleton<IProductService>(new NoProducts());
            DependencyService.RegisterSingleton<IBaseDataService>(new BillTypes());
            CartService.Current.Reset();
            try
            {
                CartService.Current.AddOrUpdateItem(Line(1, "长粒香米10kg"));
                var confirm = new LanvoBex.Mobile.Core.ViewModels.Purchase.CpSubmitConfirmViewModel(false) { BillConfig = new BillConfig() };
                typeof(LanvoBex.Mobile.Core.ViewModels.Purchase.SubmitConfirmViewModel).GetField("_orderService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(confirm, new SavedOrders());
                (confirm.Overview.SaleType, confirm.Overview.Contact, confirm.Overview.PhoneNumber) = ("1", "郑店长", "13900001402");
                var navigation = new NavigationPage(new ContentPage());
                ((App)Application.Current).NaviPage = navigation;
                await navigation.PushAsync(new ContentPage());

                await (Task)confirm.GetType().GetMethod("SubmitAsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(confirm, null);

                Assert.Equal(2, navigation.Navigation.NavigationStack.Count);
                Assert.IsType<LanvoBex.Mobile.Core.Views.Purchase.SubmitSucceedPage>(navigation.CurrentPage);
            }
            finally
            {
                ((App)Application.Current).NaviPage = null;
                CartService.Current.Reset();
            }
        }

        /// <summary>The form of a bill opened to edit it shows the bill's own number after 单号, a new bill's "--".</summary>
        [Fact]
        public void The_bill_form_shows_the_bills_number_after_its_label()
        {
            var page = (LanvoBex.Mobile.Core.Views.Sales.SubmitConfirmPage)Activator.CreateInstance(typeof(LanvoBex.Mobile.Core.Views.Sales.SubmitConfirmPage),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { false, BusinessLineEnum.Fb }, null);
            var form = page.BindingContext;
            Assert.Contains("单号：--", Descendants(page).OfType<Label>().Select(label => label.Text));

            form.GetType().GetProperty("SedoOrder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new SeDoEditRetDto { BillNo = "DO2025061091002" });
            page.BindingContext = null;
            page.BindingContext = form;
            Assert.Contains("单号：DO2025061091002", Descendants(page).OfType<Label>().Select(label => label.Text));
        }

        [Fact]
        public void Jump_to_the_pick_up_bills_shows_the_orders_tab_with_the_dates()
        {
            int? tab = null;
            SeDoDateParam dates = null;
            EventHandler<int> onTab = (_, index) => tab = index;
            EventHandler<SeDoDateParam> onSearch = (_, args) => dates = args;
            EventBus.Current.TabChanged += onTab;
            EventBus.Current.SeDoPopViewSearchHander += onSearch;
            try
            {
                new HomeViewModel().JumpToSeDoBill("{\"StartDate\":\"2025-06-05\",\"EndDate\":\"2025-06-06\"}", null);
            }
            finally
            {
                EventBus.Current.TabChanged -= onTab;
                EventBus.Current.SeDoPopViewSearchHander -= onSearch;
            }

            // The main tabs are 首页, 客户, 订单, 我的.
            Assert.Equal(2, tab);
            Assert.Equal(new DateTime(2025, 6, 5), dates.StartDate);
            Assert.Equal(new DateTime(2025, 6, 6), dates.EndDate);
        }

        /// <summary>
        /// The price approval popup that submitting a bill awaits: 取消 tapped while its push is still
        /// running, or the back key, ends the wait as not confirmed.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Price_approval_left_while_it_opens_or_by_back_ends_the_wait(bool back)
        {
            var popups = Rg.Plugins.Popup.Services.PopupNavigation.Instance;
            var page = new LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PriceApproval.PriceApprovalPage();
            void cancel(object sender, Rg.Plugins.Popup.Events.PopupNavigationEventArgs args)
            {
                popups.Pushed -= cancel;
                ((IButtonController)Descendants(page).OfType<Button>().Single(button => button.Text == "取消")).SendClicked();
            }
            if (!back) popups.Pushed += cancel;
            try
            {
                var approval = page.PriceApprovalAsync();
                if (back)
                {
                    for (var wait = 0; wait < 50 && !popups.PopupStack.Contains(page); wait++) await Task.Delay(20);
                    // As the host does with a popup that leaves the back key to it.
                    if (!page.SendBackButtonPressed()) await popups.RemovePageAsync(page);
                }

                Assert.Same(approval, await Task.WhenAny(approval, Task.Delay(2000)));
                Assert.False((await approval).Confimed);
            }
            finally
            {
                popups.Pushed -= cancel;
                foreach (var popup in popups.PopupStack.ToList()) await popups.RemovePageAsync(popup);
            }
        }
    }

    /// <summary>
    /// Job 7: a bill saved on the device shows its number on the success page once its upload has
    /// kept the server's answer (the bill then has the server's id and keeps the device's).
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class SubmittedBillJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "submitted-bill-tests-" + Guid.NewGuid().ToString("N"));

        static SubmittedBillJobTests() => Phone.Prepare();

        public SubmittedBillJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext.CloseAsync().Wait();

        [Fact]
        public async Task The_success_page_shows_the_number_the_upload_brings()
        {
            var success = new LanvoBex.Mobile.Core.ViewModels.Sales.SubmitSucceedViewModel { Id = 7, IsLocal = true };
            success.ReadNumberAfterUpload();
            await LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext.InsertAsync(new LanvoBex.Mobile.Stores.Entity.SedoOrderEntity
            {
                Id = 9001, LocalId = 7, BillNo = "DO2025060500001", IsValid = true
            });

            LanvoBex.Mobile.DataSync.Lite.SyncLite.Instance.SendEvent(LanvoBex.Mobile.Core.DataSync.Up.UploadStep.Completed(LanvoBex.Mobile.Core.DataSync.Up.UploadModule.Sedo));
            for (var wait = 0; wait < 50 && success.OrderNumber == null; wait++) await Task.Delay(100);

            Assert.Equal("DO2025060500001", success.OrderNumber);
        }
    }

    /// <summary>
    /// Job 7: an order detail page that was closed reloads its order no more when an order upload
    /// completes.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class OrderDetailJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "order-detail-tests-" + Guid.NewGuid().ToString("N"));

        static OrderDetailJobTests() => Phone.Prepare();

        public OrderDetailJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext.CloseAsync().Wait();

        [Fact]
        public async Task A_closed_order_detail_no_longer_reloads_after_an_order_upload()
        {
            DependencyService.Register<IIdService, LanvoBex.Mobile.Service.Implements.Local.IdService>();
            var store = LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext;
            var order = new LanvoBex.Mobile.Stores.Entity.SaleOrderEntity { Id = 9988500, BillNo = "SO2025060909885", IsValid = true, DoBillDate = new DateTime(2025, 6, 9) };
            await store.InsertAsync(order);
            var (current, navigation) = (Application.Current, new NavigationPage(new ContentPage()));
            try
            {
                // The page is shown in an app of its own, as the app's main page shows it.
                Application.Current = new Application { MainPage = navigation };
                var page = new LanvoBex.Mobile.Core.Views.Bills.Order.OrderDetailPage(true, order.Id);
                var detail = (LanvoBex.Mobile.Core.ViewModels.Bills.Order.OrderDetailViewModel)page.BindingContext;
                await navigation.PushAsync(page, false);
                for (var wait = 0; wait < 50 && detail.BillNo == null; wait++) await Task.Delay(100);
                Assert.Equal("SO2025060909885", detail.BillNo);
                await navigation.PopAsync(false);
                await Task.Delay(300);

                order.BillNo = "SO2025060909886";
                await store.UpdateAsync(order);
                LanvoBex.Mobile.DataSync.Lite.SyncLite.Instance.SendEvent(LanvoBex.Mobile.Core.DataSync.Up.UploadStep.Completed(LanvoBex.Mobile.Core.DataSync.Up.UploadModule.Order));
                await Task.Delay(1000);

                Assert.Equal("SO2025060909885", detail.BillNo);
            }
            finally
            {
                Application.Current = current;
            }
        }
    }

    /// <summary>
    /// Job 16, printing: a bill's print rows reach the chosen printer as its receipt. The printer
    /// stand-in writes under LANVOBEX_APPDATA, which the local store tests set too, so it runs on its own.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class PrintJobTests
    {
        static PrintJobTests() => Phone.Prepare();

        [Fact]
        public async Task A_bills_print_rows_reach_the_chosen_printer_as_its_receipt()
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "lanvobex-print-" + Guid.NewGuid().ToString("N"));
            var (appData, chosen) = (Environment.GetEnvironmentVariable("LANVOBEX_APPDATA"), Environment.GetEnvironmentVariable("LANVOBEX_PRINTER"));
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", dataDir);
            Environment.SetEnvironmentVariable("LANVOBEX_PRINTER", "Bill-Printer");
            LanvoBex.Mobile.Printer.Droid.BLEDeviceHelper.Init(new FragmentActivity());
            // The print popup takes the app's primary colour.
            Application.Current ??= new Application();
            Application.Current.Resources["PrimaryColor"] = Color.Orange;
            try
            {
                // The rows the print query answers for a pick-up bill of two lines.
                var rows = new[] { ("6900000060001", "金质花生油5L", 2m, 119m), ("6900000060003", "优选玉米油1.8L", 6m, 39.9m) }
                    .Select(line => new PrintSedoProductDto
                    {
                        BillId = 7, BranchName = "南京分公司", CustName = "惠民超市中山路店", SaleTypeName = "即销", BillTypeSubName = "正常销售",
                        TotalAmount = 477.4m, BillDate = new DateTime(2025, 6, 5), MinBarCode = line.Item1, ProdName = line.Item2,
                        Quantity = line.Item3, UnitName = "瓶", Price = line.Item4, Amount = line.Item3 * line.Item4, ItemType = "12"
                    });
                var receipt = await rows.CreatePrintBill().Single().GeneratePrintDataAsync("提单");

                PrinterHelper.Instance.PostPrint(receipt);
                var printer = Assert.Single(await LanvoBex.Mobile.Printer.BLEDeviceHelper.Instance.GetBoundedOrConnectedDevicesAsync());
                // The printer chosen, the print popup opens; its 打印 writes the bill and closes it.
                await PrinterHelper.Instance.ChangePrinterAsync(printer);
                var popup = Assert.IsType<LanvoBex.Mobile.Core.Views.Printer.PrintDataPage>(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Last());
                await PrinterHelper.Instance.StartPrintAsync();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(popup);

                var written = File.ReadAllBytes(Path.Combine(dataDir, "printers", "Bill-Printer.bin"));
                // The printer's set-up first, then the receipt as it was built.
                Assert.Equal(receipt, written.Skip(written.Length - receipt.Length).ToArray());
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                var text = Encoding.GetEncoding("GBK").GetString(written);
                Assert.Contains("提单(正常销售)", text);
                Assert.Contains("客户名称 ：惠民超市中山路店", text);
                Assert.Contains("优选玉米油1.8L", text);
                Assert.Contains("合计：￥477.4元", text);
            }
            finally
            {
                PrinterHelper.Instance.ReleasePrinter();
                Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", appData);
                Environment.SetEnvironmentVariable("LANVOBEX_PRINTER", chosen);
                if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
            }
        }
    }
}

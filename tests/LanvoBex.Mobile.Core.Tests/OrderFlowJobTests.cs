using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Home;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 7, orders: a new bill finds its bill sub-type under every name the bill screens give
    /// the sale bill, and the home page's jump to the pick-up bills shows the orders tab with the
    /// dates. Job 16, printing: a bill's print rows reach the chosen printer as its receipt.
    /// </summary>
    [Collection("XamarinForms")]
    public class OrderFlowJobTests
    {
        static OrderFlowJobTests()
        {
            if (Android.OS.Looper.MainLooper == null)
            {
                var prepared = new ManualResetEventSlim();
                new Thread(() => { Android.OS.Looper.PrepareMainLooper(); prepared.Set(); Android.OS.Looper.Loop(); }) { IsBackground = true }.Start();
                prepared.Wait();
            }
            Forms.Init(null, null);
            DependencyService.RegisterSingleton<IServiceFactory>(new DependencyServiceFactory());
        }

        private class DependencyServiceFactory : IServiceFactory
        {
            public TService GetService<TService>() where TService : class => DependencyService.Get<TService>();
            public TService GetService<TService>(object[] parameters) where TService : class => DependencyService.Get<TService>();
            public TService GetService<TService>(TService target) where TService : class => target;
            public TService GetService<TService>(Func<TService> factory) where TService : class => factory();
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
        }

        [Fact]
        public async Task A_bill_finds_its_bill_type_under_every_sale_bill_name()
        {
            var server = new BillTypes();
            DependencyService.RegisterSingleton<IBaseDataService>(server);
            var lov = new LovHelper();

            // The names the draft service, the create and confirm screens and the bill lists pass.
            foreach (var type in new[]
                     {
                         OrderTypeEnum.Sedo, OrderTypeEnum.Order, OrderTypeEnum.FB, OrderTypeEnum.CP, OrderTypeEnum.Cp,
                         OrderTypeEnum.Sales, OrderTypeEnum.提单订单, OrderTypeEnum.SaleOutboundOrder, OrderTypeEnum.Person,
                         OrderTypeEnum.WholesaleOrder, OrderTypeEnum.RetailOrder, OrderTypeEnum.FranchiseOrder, OrderTypeEnum.拆箱单,
                         OrderTypeEnum.FastBill, OrderTypeEnum.SalesOrderV2, OrderTypeEnum.ThirdPartySedo, OrderTypeEnum.ThirdPartyFastOrder
                     })
            {
                Assert.Equal(25, (await lov.FindByCode(type, "101")).Id);
                Assert.Equal("102", (await lov.FindById(type, 26)).Code);
            }
            // One query, by the sale bills' class; an unknown code gives the empty type.
            Assert.Equal(new[] { 5L }, Assert.Single(server.Asked));
            Assert.Same(BillTypeDto.EMPTY, await lov.FindByCode(OrderTypeEnum.Sedo, "999"));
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
            Assert.True(customer.CheckEmpty(false, out var message));
            Assert.Null(message);

            customer.PhoneNumber = null;
            Assert.False(customer.CheckEmpty(false, out message));
            Assert.Equal("请填写联系方式", message);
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

        [Fact]
        public async Task A_bills_print_rows_reach_the_chosen_printer_as_its_receipt()
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "lanvobex-print-" + Guid.NewGuid().ToString("N"));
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
                if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
            }
        }
    }
}

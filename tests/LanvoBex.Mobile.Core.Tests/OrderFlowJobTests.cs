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
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Home;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 7, orders: a bill draft finds its bill sub-type by its code, and the home page's jump to
    /// the pick-up bills shows the orders tab with the dates.
    /// </summary>
    [Collection("XamarinForms")]
    public class OrderFlowJobTests
    {
        static OrderFlowJobTests() => Phone.Prepare();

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

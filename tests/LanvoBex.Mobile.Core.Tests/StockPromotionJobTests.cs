using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Core;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 8 and 9 (a picked product reaching the cart; the activity list), on the Android
    /// stand-in's platform services as the start uses them.
    /// </summary>
    [Collection("XamarinForms")]
    public class StockPromotionJobTests
    {
        static StockPromotionJobTests() => Phone.Prepare();

        /// <summary>
        /// Job 8: a product line of a product list built from the product takes its default lot,
        /// and once picked its units reach the cart under the bind type the list looks it up by.
        /// </summary>
        [Fact]
        public async Task A_picked_product_reaches_the_cart_where_its_list_finds_it()
        {
            var product = new ProductDto
            {
                Id = 60001, Code = "P60001", Name = "金质花生油5L", BaseUnit = "瓶", MinUnitName = "瓶", MinFactor = 1, AuxFactor = 0.25m,
                Units = new List<ProductUnitItemDto>
                {
                    new ProductUnitItemDto { UnitId = 1, UnitName = "瓶", UnitType = UnitTypeEnum.Base, UnitFactor = 1 },
                    new ProductUnitItemDto { UnitId = 2, UnitName = "箱", UnitType = UnitTypeEnum.Aux, UnitFactor = 0.25m },
                },
            };
            CartService.Current.Reset();
            try
            {
                var line = new BaseProductItemModel(OrderTypeEnum.VehicleOverload, OrderItemType.VanTransfer)
                {
                    CartItem = CartItem.FromProduct(product, OrderItemType.VanTransfer),
                };
                Assert.True(line.Batches.Single().Batch.IsDefault);

                line.IsSelected = true;
                line.Units.Single(u => u.Id == 2).Quantity = 3;
                line.UpdateCart();

                CartItem inCart = null;
                for (var i = 0; i < 100 && inCart?.Units.Any(u => u.Quantity > 0) != true; i++)
                {
                    await Task.Delay(20);
                    inCart = CartService.Current.Find(60001, OrderItemType.VanTransfer, line.BindType);
                }
                Assert.NotNull(inCart);
                Assert.Equal(3, inCart[2].Quantity);
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>
        /// Job 8: picking a product in a product list puts its unit row and divider under it;
        /// un-picking takes those two away again and leaves the next product's row in place.
        /// </summary>
        [Fact]
        public void Picking_and_unpicking_a_product_leaves_the_other_rows_in_place()
        {
            var list = new StockTransferProductListViewModel(6001, "南京主仓", "1", 1, 3001);
            var items = new[] { 60004L, 60003L }.Select(id => new BaseProductItemModel(OrderTypeEnum.VehicleOverload, OrderItemType.VanTransfer)
            {
                CartItem = CartItem.FromProduct(new ProductDto { Id = id, Units = new List<ProductUnitItemDto>() }, OrderItemType.VanTransfer),
            }).ToList();
            list.RealItems.AddRange(items);
            list.Products.AddRange(items.Select(i => i.Main));
            // What the list does on the cart's Added and Removed changes of the first product.
            void Cart(string change) => typeof(ProductListBaseViewModel).GetMethod(change, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(list, new object[] { items[0].Id, items[0].BindType });

            Cart("OnProductAdded");
            Assert.Equal(new[] { items[0].Main, items[0].Detail, items[0].Divider, items[1].Main }, list.Products);

            Cart("OnProductRemoved");
            Assert.Equal(items.Select(i => i.Main), list.Products);
        }

        /// <summary>
        /// Job 9: the activity list loads page after page while the pages are full and stops at
        /// the first short one.
        /// </summary>
        [Fact]
        public async Task The_activity_list_pages_until_a_short_page()
        {
            var host = RequestApiManager.Current.Host;
            using var server = new ActivityServer(20 + 3);
            Phone.NewApiClients();
            PreferenceService.SaveToken(new LanvoBex.Mobile.Data.Models.Account.TokenResultDto { AccessToken = Jwt(), RefreshToken = "r", ExpiresIn = 7200 });
            try
            {
                var list = new ActivityListViewModel();
                for (var i = 0; i < 100 && (list.DataCollect.Count < 23 || server.Pages.Count < 2); i++)
                {
                    await Task.Delay(20);
                }
                await Task.Delay(200);

                Assert.Equal(23, list.DataCollect.Count);
                Assert.Equal(new[] { "1", "2" }, server.Pages.Distinct());
                Assert.Single(server.Pages, "2");
            }
            finally
            {
                PreferenceService.ClearToken();
                RequestApiManager.Current.Host = host;
                Phone.NewApiClients();
            }
        }

        /// <summary>
        /// Job 9: a search made while the activity list's first load is still out shows the
        /// searched rows, not the first load's when it comes back later.
        /// </summary>
        [Fact]
        public async Task A_search_made_while_the_activity_list_loads_keeps_its_rows()
        {
            var host = RequestApiManager.Current.Host;
            using var server = new ActivityServer(3) { DelayWithoutSearch = 500 };
            Phone.NewApiClients();
            PreferenceService.SaveToken(new LanvoBex.Mobile.Data.Models.Account.TokenResultDto { AccessToken = Jwt(), RefreshToken = "r", ExpiresIn = 7200 });
            try
            {
                var list = new ActivityListViewModel();
                list.SearchText = "邻家";
                list.SearchCommand.Execute(null);
                for (var i = 0; i < 100 && server.Pages.Count < 2; i++) await Task.Delay(20);
                await Task.Delay(800);

                Assert.Equal(new[] { "邻家", "邻家", "邻家" }, list.DataCollect.Select(a => a.Name));
            }
            finally
            {
                PreferenceService.ClearToken();
                RequestApiManager.Current.Host = host;
                Phone.NewApiClients();
            }
        }

        /// <summary>
        /// Job 8: a stock transfer saved from its editor reloads the open transfer list when the
        /// list shows again.
        /// </summary>
        [Fact]
        public async Task A_saved_stock_transfer_reloads_the_transfer_list()
        {
            var host = RequestApiManager.Current.Host;
            using var server = new ActivityServer(0);
            Phone.NewApiClients();
            Phone.SignIn();
            Xamarin.Forms.DependencyService.Register<LanvoBex.Mobile.Service.Interfaces.IInventoryService, LanvoBex.Mobile.Service.Implements.Local.LocalInventoryService>(); // as the app does
            var list = new StockTransferListViewModel();
            void Listen(string name) => typeof(StockTransferListViewModel).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, null);
            Listen("SubscribeMessage"); // as its page does
            try
            {
                async Task<int> Searches(int atLeast)
                {
                    for (var i = 0; i < 100 && server.Paths.Count(p => p.EndsWith("/search/date")) < atLeast; i++) await Task.Delay(20);
                    await Task.Delay(100);
                    return server.Paths.Count(p => p.EndsWith("/search/date"));
                }
                await list.InitializeAsync();
                Assert.Equal(1, await Searches(1));

                var edit = new StockTransferEditViewModel
                {
                    SourceWarehouse = new WareHouseDto { Id = 6001, Name = "南京主仓", TypeCode = "1", DistributorId = 3001, CompanyId = 1 },
                    TargetWarehouse = new WareHouseDto { Id = 6002, Name = "南京车销仓", TypeCode = "2" },
                };
                edit.Products.Add(new StockTransferProductItemModel
                {
                    Id = 60001, MinUnitFactor = 1,
                    Units = new List<StockTransferProductUnitModel> { new StockTransferProductUnitModel { Id = 1, Name = "瓶", Quantity = 2, UnitFactor = 1 } },
                });
                edit.SubmitCommand.Execute(null);
                for (var i = 0; i < 100 && !server.Paths.Any(p => p.EndsWith("/movestock/create")); i++) await Task.Delay(20);
                await Task.Delay(200);

                await list.InitializeAsync();
                Assert.Equal(2, await Searches(2));
            }
            finally
            {
                Listen("UnsubscribeMessage");
                PreferenceService.ClearToken();
                RequestApiManager.Current.Host = host;
                Phone.NewApiClients();
            }
        }

        /// <summary>
        /// Job 9: the expired coupons opened from a shop's coupon list ask for that shop and show
        /// its own figures, not the sales rep's.
        /// </summary>
        [Fact]
        public async Task Expired_coupons_opened_for_a_shop_show_the_shop_figures()
        {
            Xamarin.Forms.DependencyService.RegisterSingleton(System.Reflection.DispatchProxy.Create<LanvoBex.Mobile.Service.Interfaces.IPromotionService, CouponServer>());
            try
            {
                LanvoBex.Mobile.Core.Views.Promotion.CouponInvalidPage page = null;
                PerformanceJobTests.OnMainThread(() => page = new LanvoBex.Mobile.Core.Views.Promotion.CouponInvalidPage(50003));
                page.Viewmodel.SearchCommand.Execute(null);
                for (var i = 0; i < 100 && page.Viewmodel.Items.Count == 0; i++) await Task.Delay(20);

                Assert.Equal("实发1张，被使用1张", page.Viewmodel.Items.Single().Tips);
            }
            finally
            {
                Xamarin.Forms.DependencyService.Register<LanvoBex.Mobile.Service.Interfaces.IPromotionService, LanvoBex.Mobile.Service.Implements.Remote.PromotionService>(); // as the app does
            }
        }

        /// <summary>One expired coupon: 3 sheets given by the sales rep, 1 of them to shop 50003, whose
        /// figures come only when the search names it.</summary>
        public class CouponServer : System.Reflection.DispatchProxy
        {
            protected override object Invoke(System.Reflection.MethodInfo targetMethod, object[] args)
            {
                var query = (LanvoBex.Mobile.Data.Promotion.CouponQueryDto)args[0];
                return Task.FromResult(new List<LanvoBex.Mobile.Data.Promotion.CouponItemDto>
                {
                    new LanvoBex.Mobile.Data.Promotion.CouponItemDto
                    {
                        Id = 1700604, Name = "春节满减券", IssueType = CouponIssueType.Normal,
                        SenderStatistics = new LanvoBex.Mobile.Data.Promotion.CouponSenderStatisticsDto { ReceivedCount = 3, UsedCount = 1 },
                        CustomerStatistics = query.CustomerId == 50003 ? new LanvoBex.Mobile.Data.Promotion.CouponCustomerStatisticsDto { ReveiveCount = 1, UsedCount = 1 } : null,
                    },
                });
            }
        }

        private static string Jwt()
        {
            static string Part(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Part("{\"alg\":\"none\"}") + "." + Part($"{{\"sub\":\"10001\",\"iat\":{now},\"exp\":{now + 7200}}}") + ".x";
        }

        /// <summary>An HTTP listener serving the activity search (the given number of activities, paged
        /// as asked) and the stock transfers (a new one's id, no days); it keeps the paths asked.</summary>
        private sealed class ActivityServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public List<string> Pages { get; } = new List<string>();
            public List<string> Paths { get; } = new List<string>();
            /// <summary>Milliseconds a search with no customer word waits for its answer.</summary>
            public int DelayWithoutSearch { get; set; }

            public ActivityServer(int total)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                _listener.Start();
                RequestApiManager.Current.Host = $"http://127.0.0.1:{port}";
                Task.Run(async () =>
                {
                    while (_listener.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = await _listener.GetContextAsync(); }
                        catch { return; }
                        lock (Paths) Paths.Add(context.Request.Url.AbsolutePath);
                        if (context.Request.Url.AbsolutePath.Contains("/movestock/"))
                        {
                            var reply = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith("/create") ? "7" : "[]");
                            context.Response.ContentType = "application/json";
                            context.Response.OutputStream.Write(reply, 0, reply.Length);
                            context.Response.Close();
                            continue;
                        }
                        var page = int.Parse(context.Request.QueryString["pagenum"] ?? "1");
                        var size = int.Parse(context.Request.QueryString["pagesize"] ?? "20");
                        lock (Pages) Pages.Add(page.ToString());
                        var word = System.Text.RegularExpressions.Regex.Match(new StreamReader(context.Request.InputStream).ReadToEnd(), "\"custNameOrCode\":\"([^\"]*)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups[1].Value;
                        var items = Enumerable.Range((page - 1) * size + 1, Math.Max(0, Math.Min(size, total - (page - 1) * size)))
                            .Select(i => $"{{\"Id\":{i},\"ActivityId\":{i},\"ActivityName\":\"陈列{i}\",\"Name\":\"{word}\"}}");
                        var bytes = Encoding.UTF8.GetBytes($"{{\"TotalCount\":{total},\"Items\":[{string.Join(",", items)}]}}");
                        _ = Task.Delay(word == "" ? DelayWithoutSearch : 0).ContinueWith(_ =>
                        {
                            context.Response.ContentType = "application/json";
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            context.Response.Close();
                        });
                    }
                });
            }

            public void Dispose() => _listener.Stop();
        }
    }
}

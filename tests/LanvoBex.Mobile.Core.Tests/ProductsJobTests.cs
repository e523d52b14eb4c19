using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.ViewModels.Activities.Filters;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 8 and 9 (stock transfer; activity lists, filters and recognition results), on the Android stand-in's
    /// platform services as the start uses them.
    /// </summary>
    [Collection("XamarinForms")]
    public class ProductsJobTests
    {
        static ProductsJobTests() => Phone.Prepare();

        /// <summary>
        /// Job 8: a stock transfer needs two different warehouses and products; a copy is saved as a
        /// new transfer, each unit becoming a line with its quantity in minimum units.
        /// </summary>
        [Fact]
        public void Stock_transfer_is_checked_and_saved_line_by_unit()
        {
            var edit = new StockTransferEditViewModel { Id = 5, IsCopy = true };
            Assert.Equal("请选择移出仓库", edit.Validate());

            edit.SourceWarehouse = new WareHouseDto { Id = 1, Name = "车销仓", TypeCode = "6", DistributorId = 3, CompanyId = 2 };
            edit.TargetWarehouse = new WareHouseDto { Id = 1, Name = "车销仓", TypeCode = "6" };
            Assert.Equal("移出仓库和移入仓库不能相同", edit.Validate());

            edit.TargetWarehouse = new WareHouseDto { Id = 8, Name = "主仓", TypeCode = "1" };
            Assert.Equal("还货", edit.TypeName);
            Assert.Equal("请添加移库产品", edit.Validate());

            edit.Products.Add(new StockTransferProductItemModel
            {
                Id = 10,
                MinUnitFactor = 12,
                Units = new List<StockTransferProductUnitModel>
                {
                    new StockTransferProductUnitModel { Id = 1, Name = "箱", Quantity = 2, UnitFactor = 1 },
                    new StockTransferProductUnitModel { Id = 2, Name = "瓶", Quantity = 6, UnitFactor = 12 },
                },
            });
            Assert.Null(edit.Validate());

            var request = edit.CreateRequest();
            Assert.Equal(0, request.Id);
            Assert.Equal((1L, 8L, 3L), (request.SrcWareHouseId, request.DestWareHouseId, request.DistributorId));
            Assert.Equal(new[] { 24, 6 }, request.Details.Select(d => d.MinUnitQty));
        }

        /// <summary>
        /// Job 9: the activity filter keeps one check status at a time and writes the picked
        /// status and store visit into the list's query; a reset clears them again.
        /// </summary>
        [Fact]
        public void Activity_filter_writes_one_status_into_the_query()
        {
            var filter = new ActivityListFilterViewModel { LastQuery = new ActivityListQueryDto() };
            var notExecuted = filter.ActivityStatusItems.Single(s => s.Status == (int)ActivityCheckStatusEnum.NotExecute);
            var reached = filter.ActivityStatusItems.Single(s => s.Status == (int)ActivityCheckStatusEnum.Reached);

            notExecuted.ClickCommand.Execute(null);
            reached.ClickCommand.Execute(null);
            filter.GoToShopSwitchCommand.Execute("False");
            filter.QueryCommand.Execute(null);

            Assert.False(notExecuted.IsSelect);
            Assert.Equal(ActivityCheckStatusEnum.Reached, filter.LastQuery.ActivityCheckStatus);
            Assert.False(filter.LastQuery.IsToStore);

            filter.ResetCommand.Execute(null);
            filter.QueryCommand.Execute(null);
            Assert.Null(filter.LastQuery.ActivityCheckStatus);
            Assert.Null(filter.LastQuery.IsToStore);
        }

        /// <summary>
        /// Job 9: a check's recognition result lists its shelf layers as tiles; tapping a layer
        /// shows that layer's products.
        /// </summary>
        [Fact]
        public void Recognition_result_lists_the_layers_and_shows_the_tapped_ones_products()
        {
            // The page's view model makes its API client when it is built, and the page looks up
            // the app's resources (which PerformanceJobTests puts in place).
            LanvoBex.Mobile.Service.Core.RequestApiManager.Current.Host ??= "http://127.0.0.1:9";
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PerformanceJobTests).TypeHandle);
            ActivityPhotoRecognizeResultPage page = null;
            OnMainThread(() => page = new ActivityPhotoRecognizeResultPage(1, 0));
            var result = (ActivityPhotoRecognizeResultViewModel)page.BindingContext;
            var found = new[] { (3, "金质大豆油5L"), (2, "金质花生油5L") }.Select(p => new ActivityCheckAiResultProductDto { Layer = p.Item1, ProductName = p.Item2 });
            OnMainThread(() => typeof(ActivityPhotoRecognizeResultViewModel).GetMethod("AddProducts", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(result, new object[] { found.GroupBy(p => p.Layer).ToList(), false }));

            var tiles = page.FindByName<StackLayout>("ShelfLayout").Children.Cast<Grid>().ToList();
            Assert.Equal(new[] { "第3层", "第2层" }, tiles.Select(t => ((Label)t.Children[0]).Text));
            Assert.Equal("金质大豆油5L", Assert.Single(result.Products).Name);

            OnMainThread(() => ((TapGestureRecognizer)tiles[1].GestureRecognizers[0]).Command.Execute(null));
            Assert.Equal("金质花生油5L", Assert.Single(result.Products).Name);
        }

        private static void OnMainThread(Action action)
        {
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Device.BeginInvokeOnMainThread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>
    /// Job 8, a product list's sidebar: the product download keeps the catalog (its lines, their
    /// categories and the products in each), which the sidebar lists. Job 4, a customer's activity
    /// download: the unchecked checks it replaces take their photos with them.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class ProductCatalogJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "catalog-tests-" + Guid.NewGuid().ToString("N"));

        static ProductCatalogJobTests() => Phone.Prepare();

        public ProductCatalogJobTests() => Phone.OpenStore(_folder);

        public void Dispose() => StoreRoom.Default.DbContext.CloseAsync().Wait();

        /// <summary>The product module's download, fed with unpacked files as after its unzip.</summary>
        private class ProductDownload : SyncDownProductInfoManager
        {
            public Task StoreAsync(params string[] files) => OnProcessArchiveAsync(files, new string[0], null, true, null, default);
        }

        [Fact]
        public async Task Product_download_keeps_the_catalog_that_the_sidebar_lists()
        {
            string Unpacked(string table, string json)
            {
                var path = Path.Combine(_folder, table + ".json");
                File.WriteAllText(path, json);
                return path;
            }
            await new ProductDownload().StoreAsync(
                Unpacked("Product", "[{\"Id\":60004,\"Name\":\"东北长粒香米10kg\",\"IsValid\":true}]"),
                Unpacked("ProductCatalogClassification", "[{\"Id\":2500001,\"Name\":\"粮油\",\"IsValid\":true}]"),
                Unpacked("ProductCatalogDetail", "[{\"Id\":2500012,\"CatalogId\":2500001,\"Name\":\"大米\",\"IsValid\":true}]"),
                Unpacked("ProductCatalogStatistics", "[{\"Id\":2500104,\"ProductId\":60004,\"CatalogId\":2500001,\"DetailName\":\"大米\",\"IsValid\":true}]"));

            var lines = await StoreRoom.Default.GetService<ProductAppService>().GetProductLinesAsync(new ProductLineQueryCondition());

            var line = Assert.Single(lines);
            var category = Assert.Single(line.ProductCategories);
            Assert.Equal(("粮油", "大米", 60004L), (line.ExtProdLineName, category.Name, Assert.Single(category.ProductIds)));
        }

        /// <summary>The activity module's download for the given customers, fed with unpacked files as after its unzip.</summary>
        private class ActivityDownload : SyncDownActivitiesDataManager
        {
            public ActivityDownload(params long[] customerIds) : base(new DataTransferQueryDto { CustomerIds = customerIds.ToList() }) { }

            public Task StoreAsync(params string[] files) => OnProcessArchiveAsync(files, new string[0], null, true, null, default);
        }

        [Fact]
        public async Task Activity_download_drops_the_photos_of_the_checks_it_replaces()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAllAsync(new[] { new ActivityCheckEntity { Id = 1700401, ShopId = 50003 }, new ActivityCheckEntity { Id = 1700402, ShopId = 50004 } });
            await db.InsertAllAsync(new[] { new ActivityCheckPhotoEntity { Id = 1700411, ActivityCheckId = 1700401 }, new ActivityCheckPhotoEntity { Id = 1700401, ActivityCheckId = 1700402 } });
            var check = Path.Combine(_folder, "ActivityCheck.json");
            File.WriteAllText(check, "[{\"Id\":1700401,\"ShopId\":50003,\"IsValid\":true}]");

            await new ActivityDownload(50003).StoreAsync(check);

            var photos = await db.Table<ActivityCheckPhotoEntity>().ToListAsync();
            Assert.Equal(new[] { (1700401L, 1700402L) }, photos.Select(p => (p.Id, p.ActivityCheckId)));
        }
    }
}

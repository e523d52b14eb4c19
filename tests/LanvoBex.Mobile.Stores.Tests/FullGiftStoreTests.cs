using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using Xunit;

namespace LanvoBex.Mobile.Stores.Tests
{
    /// <summary>
    /// A bill with a full gift (满赠) made on the device: the gift line keeps its mark up to the
    /// upload, so the stored bill comes back with its gift as a full gift. (The store is one for
    /// the process: these tests run apart from the other store tests.)
    /// </summary>
    [Collection(Name)]
    public class FullGiftStoreTests : IDisposable
    {
        public const string Name = "FullGiftStore";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "stores-tests-" + Guid.NewGuid().ToString("N"));

        public FullGiftStoreTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", _folder);
            StoreRoom.Init(new Configraution().DBPath(Path.Combine(_folder, "store.db3")).AppScaffold(new TestScaffold()));
        }

        public void Dispose()
        {
            StoreRoom.Default.DbContext.CloseAsync().Wait();
        }

        [Fact]
        public async Task A_new_bills_full_gift_line_is_uploaded_with_its_mark()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 11, Name = "鑫源南京户头", DistributorId = 31, CompanyId = 1, IsValid = true });
            await db.InsertAsync(new CustomerEntity { Id = 7, Name = "鑫源批零部", BranchId = 11, IsValid = true });
            await db.InsertAllAsync(new[]
            {
                new ProductEntity { Id = 60001, Name = "金质花生油5L", BaseUnitId = 1, BaseUnit = "瓶", MinUnitId = 1, MinUnitName = "瓶", MinFactor = 1, IsValid = true },
                new ProductEntity { Id = 60006, Name = "精制食盐400g", BaseUnitId = 1, BaseUnit = "袋", MinUnitId = 1, MinUnitName = "袋", MinFactor = 1, IsValid = true },
            });

            await StoreRoom.Default.GetService<SedoOrderAppService>().CreateAsync(new SeDoCreateOrUpdateDto
            {
                CustId = 7,
                SaleTypeId = "SD001",
                SeDoDetls = new List<SeDoDetlCreateOrUpdateDto>
                {
                    new SeDoDetlCreateOrUpdateDto { ProdId = 60001, UnitId = 1, Quantity = 3, Price = 118, Amount = 354, ItemTypeId = (long)OrderItemType.Bill },
                    new SeDoDetlCreateOrUpdateDto { ProdId = 60006, UnitId = 1, Quantity = 2, ItemTypeId = (long)OrderItemType.Gift, DetailExt = new SedoPurchaseOrderDto { PromotionType = SedoPromotionType.FullGift } },
                },
            });

            var upload = Assert.Single(await StoreRoom.Default.GetService<DataUploadAppService>().QueryCreateSedoUploadAsync(order => order.CustId == 7));
            var gift = upload.SeDoDetls.Single(line => line.ProdId == 60006);
            Assert.Equal(SedoPromotionType.FullGift, gift.DetailExt?.PromotionType);
        }

        [CollectionDefinition(Name, DisableParallelization = true)]
        public class Definition { }

        private class TestScaffold : IAppScaffold
        {
            public double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng) => 0;
            public long EmpId => 9;
            public string EmpName => "测试员";
            public string UserName => "tester";
            public long UserId => 1;
            public int BelongType => 1;
            public long CompanyId => 1;
            public bool IsAdmin => false;
        }
    }
}

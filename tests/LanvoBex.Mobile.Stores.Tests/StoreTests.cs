using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Xunit;

namespace LanvoBex.Mobile.Stores.Tests
{
    /// <summary>
    /// The local store on a real SQLite file in a temp folder, opened through StoreRoom as the app does.
    /// </summary>
    public class StoreTests : IDisposable
    {
        private const long CpBusinessLine = 100000041L;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "stores-tests-" + Guid.NewGuid().ToString("N"));

        public StoreTests()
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
        public async Task Customer_created_offline_reads_back_and_waits_for_upload()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 11, Name = "东区户头", DistributorContractId = 21, DistributorId = 31, CompanyId = 1, IsValid = true });
            await db.InsertAsync(new DistributorContractEntity { Id = 21, IsValid = true });
            await db.InsertAsync(new RegionEntity { Id = 41, IsValid = true });

            var created = await StoreRoom.Default.GetService<CustomerAppService>().CreateAsync(new CustomerCpCreateDto
            {
                Name = "东门粮油店",
                BranchId = 11,
                RegionId = 41,
                CustomerEmployeesRels = new List<CustomerEmployeeRelDto>(),
                CustomerPhotos = new List<CustomerPhotoDto>(),
                CustAddress = new List<CustomerAddressDto>(),
            });

            var stored = await StoreRoom.Default.GetService<CustomerService>().GetEntityAsync(created.Id);
            Assert.Equal("东门粮油店", stored.Name);
            Assert.Equal(31, stored.DistributorId);
            Assert.Equal(EntityState.Added, stored.State);
            Assert.Equal(UploadedState.NotUpload, stored.UploadState);
            Assert.Equal(1, await StoreRoom.Default.GetService<DataUploadAppService>().QueryCreateCpCustomerUploadCountAsync());
        }

        /// <summary>A food customer edited on its detail page reads back with the change (the edit
        /// keeps the customer's type on the customer row, not on its food detail row), and its region's
        /// name as its region name; its short name and position, which the detail reads from the food
        /// detail row, read back as sent, and what the form doesn't send (its label) stays.</summary>
        [Fact]
        public async Task An_edited_food_customer_reads_back_with_the_change()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 100, Name = "南京分公司", DistributorId = 3001, CompanyId = 1, IsValid = true });
            await db.InsertAsync(new CustomerTypeEntity { Id = 12, Name = "快餐", IsValid = true });
            await db.InsertAsync(new CustomerEntity { Id = 5, Name = "鑫园食堂", CustTypeId = 12, BranchId = 100, IsValid = true });
            await db.InsertAsync(new CustomerFbDetailEntity { Id = 5, CustTypeId = 12, BranchId = 100, CustomerLable = 2, Latitude = 32.0581, Longitude = 118.7962, IsValid = true });
            var customers = StoreRoom.Default.GetService<CustomerAppService>();

            await customers.EditCustomer(new CustomerDetailDto
            {
                Name = "鑫园食堂二店",
                CompBranchId = 100,
                CustTypeId = 12,
                CustomerExt = new Data.Shared.Customer.Customerext { IsDalviTorCust = false, PinCode = "xyst", Latitude = 32.0581, Longitude = 118.7962 },
                CustContact = new List<Data.Shared.Customer.Custcontact> { new() { AddrTypeId = Data.Shared.Customer.CustContactType.StorePrimary, RegionId = 320102, FullRegionId = "320000/320100/320102", FullRegionName = "江苏省/南京市/玄武区", Address = "南京市玄武区北京东路25号" } },
                CustomerEmployeesRel = new List<CustomerEmployeeRelDto>(),
                CustomerPhotos = new List<CustomerPhotoDto>(),
            }, 5);

            var detail = await customers.RequestCustomerDetail(5);
            Assert.Equal("鑫园食堂二店", detail.Name);
            Assert.Equal(("xyst", 32.0581, 118.7962, 2), (detail.CustomerExt.PinCode, detail.CustomerExt.Latitude, detail.CustomerExt.Longitude, detail.CustomerExt.CustomerLable));
            Assert.Equal("江苏省/南京市/玄武区", (await db.FindAsync<CustomerEntity>(5L)).RegionFullName);
        }

        /// <summary>The bill form's sub-types: only those of the bill types asked for (an array of ids).</summary>
        [Fact]
        public async Task Bill_sub_types_are_those_of_the_bill_types_asked_for()
        {
            await StoreRoom.Default.DbContext.InsertAllAsync(new[]
            {
                new BillTypeSubEntity { Id = 25, BillTypeId = 5, Code = "101", Name = "普通销售", IsValid = true },
                new BillTypeSubEntity { Id = 29, BillTypeId = 8, Code = "113", Name = "普通退货", IsValid = true },
            });

            var types = await StoreRoom.Default.GetService<BaseDataAppService>()
                .QueryBillTypesAsync(new BillTypeCondition { BillTypeIds = new long[] { 5 } });

            Assert.Equal(new long[] { 25 }, types.Select(t => t.Id).ToArray());
        }

        [Theory]
        [InlineData(1, new long[] { 23, 22, 21, 20, 19, 18, 17, 16, 15, 14 })]
        [InlineData(3, new long[] { 3, 2, 1 })]
        public async Task Customer_list_returns_the_page_and_the_total(int pageNum, long[] expectedIds)
        {
            await StoreRoom.Default.DbContext.InsertAllAsync(Enumerable.Range(1, 23)
                .Select(i => new CustomerEntity { Id = i, Name = "客户" + i, BussLineId = CpBusinessLine, IsValid = true }));

            var page = await StoreRoom.Default.GetService<CustomerAppService>()
                .QueryCpCustomerListAsync(new ListQueryCondition { PageNum = pageNum, PageSize = 10 });

            Assert.Equal(23, page.TotalCount);
            Assert.Equal(expectedIds, page.Items.Select(r => r.Id).ToArray());
        }

        [Fact]
        public async Task A_second_sign_in_while_a_visit_is_open_is_refused()
        {
            await StoreRoom.Default.GetService<CustomerService>().CreateAsync(new CustomerEntity { Id = 7, Name = "西街超市" });
            var visits = StoreRoom.Default.GetService<VisitAppService>();
            var signIn = new SignInDto { CustId = 7, EmpId = 9, SignInTime = DateTime.Now, VisitDate = DateTime.Today };

            var first = await visits.SignInAsync(signIn);
            await Assert.ThrowsAsync<CaltaRo1Exception>(() => visits.SignInAsync(new SignInDto { CustId = 7, EmpId = 9, SignInTime = DateTime.Now, VisitDate = DateTime.Today }));

            await visits.SignOutAsync(new SignOutDto { MobileVisitSignInId = first.Id, CustId = 7, EmpId = 9, SignOutTime = DateTime.Now.AddMinutes(5) });
            var customer = await StoreRoom.Default.GetService<CustomerService>().GetEntityAsync(7L);
            Assert.False(customer.HasVisit);
        }

        /// <summary>
        /// A bill made on the device moves to the server's id and number once uploaded; its detail
        /// still opens by the id the device gave it (as the success page's 查看单据 asks).
        /// </summary>
        [Fact]
        public async Task An_uploaded_bill_opens_by_its_device_id_with_the_servers_number()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new SedoOrderEntity { Id = 7, CustId = 3, CustName = "西街超市", State = EntityState.Added, IsValid = true });
            await db.InsertAsync(new SedoOrderDetailEntity { Id = 71, BillId = 7, ProdId = 5, ProdName = "花生油", Quantity = 2, IsValid = true });

            await StoreRoom.Default.GetService<DataUploadAppService>().UploadSedoOrderSucceedAsync(new List<UploadResultDto>
            {
                new UploadResultDto { SfaId = 7, Id = 9001, DataNo = "DO2025060500001", IsSuccess = true }
            });

            var detail = await StoreRoom.Default.GetService<SedoOrderAppService>().GetSedoDetailAsync(7);
            Assert.Equal("DO2025060500001", detail.OrderNum);
            Assert.Equal("花生油", Assert.Single(detail.Products).Name);
        }

        [Fact]
        public async Task A_bill_kept_only_on_the_device_is_removed_when_cancelled()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new SedoOrderEntity { Id = 9960001, CustId = 3, BillNo = "DO9960001", State = EntityState.Added, IsValid = true });
            await db.InsertAsync(new SedoOrderDetailEntity { Id = 9960002, BillId = 9960001, ProdId = 5, Quantity = 1, IsValid = true });

            await StoreRoom.Default.GetService<SedoOrderAppService>().CancelAsync(new List<long> { 9960001 });

            Assert.Null(await db.FindAsync<SedoOrderEntity>(9960001L));
            Assert.Null(await db.FindAsync<SedoOrderDetailEntity>(9960002L));
        }

        /// <summary>A photo inspection (check type 2) waiting for upload is deleted while a photo
        /// check (type 1) of the same activity and shop waits too.</summary>
        [Fact]
        public async Task A_photo_inspection_waiting_beside_a_photo_check_can_be_deleted()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new ActivityDetailEntity { ActivityId = 9960012, BillTypeId = 1, CustId = 9960013, CheckCount = 1, ActivityCheckCount = 2, ApplyCount = 5, IsValid = true });
            await db.InsertAllAsync(new[]
            {
                new ActivityCheckEntity { Id = 9960014, TableBillId = 9960012, BillTypeId = 1, ShopId = 9960013, CheckType = 1, CheckStatus = 1, Count = 1, CheckTime = DateTime.Now.AddHours(-1), State = EntityState.Added, IsValid = true },
                new ActivityCheckEntity { Id = 9960015, TableBillId = 9960012, BillTypeId = 1, ShopId = 9960013, CheckType = 2, CheckStatus = 1, CheckTime = DateTime.Now, State = EntityState.Added, IsValid = true },
            });

            await StoreRoom.Default.GetService<DataUploadAppService>().DeleteAsync(Data.Models.DataSync.DataType.ActivityCheck, 9960015);

            Assert.Null(await db.FindAsync<ActivityCheckEntity>(9960015L));
            Assert.Equal(1, (await db.Table<ActivityDetailEntity>().FirstAsync()).CheckCount);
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

        [Fact]
        public async Task Signed_out_visit_reads_back_with_its_sign_in_remark_and_photo()
        {
            await StoreRoom.Default.GetService<CustomerService>().CreateAsync(new CustomerEntity { Id = 50001, Name = "川味小馆" });
            var visits = StoreRoom.Default.GetService<VisitAppService>();
            var signIn = await visits.SignInAsync(new SignInDto
            {
                CustId = 50001, EmpId = 9, SignInTime = DateTime.Now, VisitDate = DateTime.Today, SignInRemark = "拜访川味小馆签到备注",
                VisitSignInPhotoes = new List<SignInPhotoDto> { new SignInPhotoDto(50001, 9, "signin.jpg") }
            });
            await visits.SignOutAsync(new SignOutDto { MobileVisitSignInId = signIn.Id, CustId = 50001, EmpId = 9, SignOutTime = DateTime.Now.AddMinutes(1), SignOutRemark = "签退备注" });

            var visit = Assert.Single(await StoreRoom.Default.GetService<VisitService>().SearchSignInAsync(
                new SignInRecordsQueryCondition { CustIds = new List<long> { 50001 }, SignInTimeBegin = DateTime.Today, SignInTimeTo = DateTime.Today.AddDays(1) },
                new List<long> { (long)OnlyMyVisitEnum.OnlyMyVisit }));

            Assert.Equal("拜访川味小馆签到备注", visit.Remark);
            Assert.Equal("signin.jpg", Assert.Single(visit.MoveVisitSignInPhotoes).PhotoPathUrl);
        }

        /// <summary>A customer linked to two price sets gets both.</summary>
        [Fact]
        public async Task A_customer_linked_to_two_price_sets_gets_both()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAllAsync(new[] { new PriceSetEntity { Id = 81, Name = "批发价", IsValid = true }, new PriceSetEntity { Id = 82, Name = "零售价", IsValid = true } });
            await db.InsertAllAsync(new[] { new PriceSetCustomerRelEntity { Id = 91, PriceSetId = 81, CustomerId = 7, IsValid = true }, new PriceSetCustomerRelEntity { Id = 92, PriceSetId = 82, CustomerId = 7, IsValid = true } });

            var sets = await StoreRoom.Default.GetService<CustomerAppService>().QueryPriceSetAsync(
                new List<Data.Request.Customer.Common.CustomerPriceSetCondition> { new() { CustomerId = 7 } });

            Assert.Equal(new long[] { 81, 82 }, sets.Select(p => p.PriceSetId).OrderBy(id => id).ToArray());
        }

        /// <summary>A food customer linked to two employees shows the one marked default in its list row.</summary>
        [Fact]
        public async Task A_food_customer_with_two_employees_shows_its_default_one()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new CustomerEntity { Id = 7, Name = "南湖小厨", BussLineId = (long)BusinessLineEnum.Fb, IsValid = true });
            await db.InsertAllAsync(new[] { new EmployeeEntity { Id = 20001, Name = "王明", IsValid = true }, new EmployeeEntity { Id = 20002, Name = "李娜", IsValid = true } });
            await db.InsertAllAsync(new[] { new CustomerEmployeeRelEntity { Id = 1, CustId = 7, EmpId = 20002, IsValid = true }, new CustomerEmployeeRelEntity { Id = 2, CustId = 7, EmpId = 20001, IsDefault = true, IsValid = true } });

            var (_, list) = await StoreRoom.Default.GetService<CustomerAppService>().SearchAsync(new CustomerQueryCondition());

            Assert.Equal("王明", Assert.Single(list).DefaultEmployee.Name);
        }

        /// <summary>The 90天未拜访 tab counts and lists a customer the user last visited 100 days ago,
        /// whoever visited it since.</summary>
        [Fact]
        public async Task A_customer_last_visited_100_days_ago_is_under_90_days_not_visited()
        {
            await StoreRoom.Default.DbContext.InsertAsync(new CustomerEntity { Id = 7, Name = "西街超市", BussLineId = CpBusinessLine, MyVisitDate = DateTime.Today.AddDays(-100), VisitDate = DateTime.Today.AddDays(-3), IsValid = true });
            var customers = StoreRoom.Default.GetService<CustomerAppService>();

            var tabs = await customers.QueryCpLatelyVisitFilterAsync();
            var page = await customers.QueryCpCustomerListAsync(new ListQueryCondition { PageNum = 1, PageSize = 10, LastVisitType = LatelyVisitType.NinetyDays });

            Assert.Equal(1, tabs.Single(t => t.Type == LatelyVisitType.NinetyDays).CustomerNumber);
            Assert.Equal(7, Assert.Single(page.Items).Id);
        }

        /// <summary>The reason given for not linking a customer to a map point is kept on the device.</summary>
        [Fact]
        public async Task The_reason_for_not_linking_a_map_point_is_kept()
        {
            await StoreRoom.Default.DbContext.InsertAsync(new CustomerCpDetailEntity { Id = 7, IsValid = true });

            await StoreRoom.Default.GetService<CustomerAppService>().SetAmapPoiAssociateAsync(7, new Data.Shared.AmapPoiAssociateDto { UnAssReason = "门店已关闭" });

            Assert.Equal("门店已关闭", (await StoreRoom.Default.DbContext.FindAsync<CustomerCpDetailEntity>(7L)).UnAssReason);
        }

        [Fact]
        public async Task Stock_searched_by_category_lists_that_categorys_stock()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new ProductEntity { Id = 60001, Name = "金质花生油5L", ProdCategoryId = 5, MinFactor = 1, IsValid = true });
            await db.InsertAsync(new ICStockBalEntity { Id = 1, ProdId = 60001, WarehouseId = 8, UsableQty = 3, IsValid = true });

            var stock = await StoreRoom.Default.GetService<InventoryAppService>().SearchProductStockAsync(
                new ProductStockQueryDto { ProdCategoryIds = new List<long> { 5 }, WareHouseIds = new List<long> { 8 } }, WarehouseTypeEnum.StoreSelfPickWarehouse, 1);

            Assert.Equal(60001, Assert.Single(stock).ProdId);
        }

        [Fact]
        public async Task Bills_searched_by_warehouse_list_a_bill_once()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new WarehouseEntity { Id = 8, Code = "CK01", Name = "南京主仓", IsValid = true });
            await db.InsertAsync(new SedoOrderEntity { Id = 7, CustName = "西街超市", DoBillDate = DateTime.Today, TotalAmount = 100, IsValid = true });
            await db.InsertAllAsync(new[] { new SedoOrderDetailEntity { Id = 71, BillId = 7, WareHouseId = 8, IsValid = true }, new SedoOrderDetailEntity { Id = 72, BillId = 7, WareHouseId = 8, IsValid = true } });

            var day = Assert.Single(await StoreRoom.Default.GetService<SedoOrderAppService>()
                .GetSedoListAsync(new SedoOrderQueryCondition { WarehouseNameOrCode = "主仓" }, new QueryPageParams(1, 10)));

            Assert.Equal((1, 100m), (day.Orders.Count, day.TotalAmount));
        }

        /// <summary>The lines of a bill not yet uploaded, synced down twice: the bill's stock change
        /// is kept once per line, not once per sync.</summary>
        [Fact]
        public async Task Lines_of_an_unsent_bill_synced_again_keep_one_stock_change_each()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new SedoOrderEntity { Id = 7, State = EntityState.Added, IsValid = true });
            var details = StoreRoom.Default.GetService<SedoOrderDetailService>();
            for (var sync = 0; sync < 2; sync++)
                await db.RunInTransactionAsync(conn => details.Before(conn, new List<SedoOrderDetailEntity> { new SedoOrderDetailEntity { Id = 71, BillId = 7, ProdId = 5, IsValid = true } }, false));

            Assert.Equal(1, await db.Table<SedoStockDetailEntity>().CountAsync(r => r.BillId == 7));
        }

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

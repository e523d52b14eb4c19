using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using Xunit;

namespace LanvoBex.Mobile.Stores.Tests
{
    /// <summary>
    /// The local store on a real SQLite file in a temp folder, as the app opens it through StoreRoom.
    /// </summary>
    public class StoreTests : IDisposable
    {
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
        public async Task Customer_saved_locally_reads_back_as_an_unuploaded_add()
        {
            var service = StoreRoom.Default.GetService<CustomerService>();
            await service.CreateAsync(new CustomerEntity { Id = 501, Name = "东门粮油店", Code = "C501" });

            var stored = await service.GetEntityAsync(501L);

            Assert.Equal("东门粮油店", stored.Name);
            Assert.Equal(EntityState.Added, stored.State);
            Assert.Equal(UploadedState.NotUpload, stored.UploadState);
        }

        [Theory]
        [InlineData(1, new long[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 })]
        [InlineData(3, new long[] { 21, 22, 23 })]
        public async Task Paged_query_returns_the_page_and_the_total(int pageIndex, long[] expectedIds)
        {
            var service = StoreRoom.Default.GetService<RegionService>();
            await service.CreateAsync(Enumerable.Range(1, 23).Select(i => new RegionEntity { Id = i }).ToList());

            EntitySet<RegionEntity> page = await service.GetEntitySetAsync(q => q.OrderBy(r => r.Id), new PageQuery { PageIndex = pageIndex, PageSize = 10 });

            Assert.Equal(23, page.TotalRecords);
            Assert.Equal(expectedIds, page.Entities.Select(r => r.Id).ToArray());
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

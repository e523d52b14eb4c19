using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Xunit;

namespace LanvoBex.Mobile.Stores.Tests
{
    /// <summary>
    /// 拜访记录 → a visit → 签到详情 reads the visit from the device's store: the sign-in's remark and
    /// photo are there after the sign-out too. The store is one for the whole process (StoreRoom.Default),
    /// so this class runs in StoreTests' collection (xunit's name for a class's own), not beside it.
    /// </summary>
    [Collection("Test collection for LanvoBex.Mobile.Stores.Tests.StoreTests")]
    public class VisitSignInDetailTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "stores-tests-" + Guid.NewGuid().ToString("N"));

        public VisitSignInDetailTests()
        {
            Directory.CreateDirectory(_folder);
            StoreRoom.Init(new Configraution().DBPath(Path.Combine(_folder, "store.db3")).AppScaffold(new Scaffold()));
        }

        public void Dispose() => StoreRoom.Default.DbContext.CloseAsync().Wait();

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

        private class Scaffold : IAppScaffold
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

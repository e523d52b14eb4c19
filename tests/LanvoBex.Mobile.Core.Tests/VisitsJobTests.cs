using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 6, visits: signing in at a customer and out again through the visit service the app
    /// registers (AppVisitService stands on LocalVisitService), over the local store on a temp file.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class VisitsJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "visits-tests-" + Guid.NewGuid().ToString("N"));

        public VisitsJobTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", _folder);
            StoreRoom.Init(new Configraution().DBPath(Path.Combine(_folder, "store.db3")).AppScaffold(new Scaffold()));
        }

        public void Dispose()
        {
            StoreRoom.Default.DbContext.CloseAsync().Wait();
        }

        /// <summary>
        /// The customer's last visit stays open (no sign-out time) until it is signed out; the
        /// customer page, the sign-out page and the automatic sign-out read it that way.
        /// </summary>
        [Fact]
        public async Task Visit_at_a_customer_is_open_from_sign_in_until_sign_out()
        {
            await StoreRoom.Default.GetService<CustomerService>().CreateAsync(new CustomerEntity { Id = 7, Name = "西街超市" });
            var visits = new LocalVisitService();

            var signIn = await visits.SignInAsync(new SignInDto { CustId = 7, EmpId = 9, SignInTime = DateTime.Now, SignInKey = "in-1" });
            var open = await visits.GetLastVisitInfoAsync(9, 7);
            Assert.Equal(signIn.Id, open.Id);
            Assert.Null(open.SignOutTime);

            await visits.SignOutAsync(new SignOutDto { MobileVisitSignInId = signIn.Id, CustId = 7, EmpId = 9, SignOutTime = DateTime.Now.AddMinutes(20) });
            var closed = await visits.GetLastVisitInfoAsync(9, 7);
            Assert.True(closed.SignOutTime > closed.SignInTime);
        }

        /// <summary>
        /// Visit activities: expanding a customer's summary lists its visits and activities right
        /// under it, each header followed by its replies; a new reply goes after its header's replies.
        /// </summary>
        [Fact]
        public void Expanded_visits_and_activities_follow_their_summary_in_order()
        {
            var visit = new VisitHeader { VisitId = 1 };
            var reply = new Reply(visit) { ReplyId = 2 };
            visit.Replies = new List<Reply> { reply };
            var activity = new ActiveHeader { ActiveId = 3 };
            var summary = new SummaryVisitActiveInfo { VisitHeader = new[] { visit }, ActiveHeader = new[] { activity } };
            var previous = new DividerItem();
            var list = new VisitActiveCollection { previous, summary };

            list.ExpandWithSummaryItem(summary);
            Assert.Equal(new IVisitActiveItem[] { previous, summary, visit, reply, activity }, list);

            var answer = new Reply(visit) { ReplyId = 4 };
            list.InsertReply(visit, answer);
            Assert.Equal(new IVisitActiveItem[] { previous, summary, visit, reply, answer, activity }, list);
        }

        /// <summary>
        /// The branch list for signing in and out: a branch's channel types are those of its food line.
        /// </summary>
        [Fact]
        public async Task Sign_in_branch_list_gives_a_branch_its_lines_channel_types()
        {
            var db = StoreRoom.Default.DbContext;
            await db.InsertAsync(new BranchEntity { Id = 100, SrcMdpId = 200, Name = "南京分公司", IsValid = true });
            await db.InsertAsync(new BranchBusinessLineRelEntity { Id = 1, CustMdpId = 200, BussLineId = 100000042, IsValid = true });
            await db.InsertAsync(new BusinessLineEntity { Id = 100000042, Code = "BL002", Name = "餐饮", IsValid = true });
            await db.InsertAsync(new CustomerChannelTypeEntity { Id = 1, Code = "17680", Name = "餐饮渠道", IsValid = true });
            await db.InsertAsync(new CustomerTypeChannelTypeRelEntity { Id = 1, CustomerTypeId = 11, CustChannelTypeId = 1, BussLineId = 100000042, IsValid = true });

            var branch = Assert.Single(await StoreRoom.Default.GetService<LanvoBex.Mobile.Stores.AppService.CustomerAppService>().GetCompBranchListAsync());

            Assert.Equal("餐饮渠道", Assert.Single(branch.CustomerChannelTypeList).CustChannelTypeName);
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

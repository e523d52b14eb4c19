using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.CheckAttendance;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.CheckAttendance;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 6 (a visit at a food customer) and job 10 (information collection at a customer), through
    /// the view models and local services the app joins, over the local store on a temp file.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class VisitFlowJobTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "visit-flow-tests-" + Guid.NewGuid().ToString("N"));

        static VisitFlowJobTests() => Phone.Prepare();

        public VisitFlowJobTests()
        {
            Phone.OpenStore(_folder);
            StoreRoom.Default.GetService<LanvoBex.Mobile.Stores.Service.CustomerService>()
                .CreateAsync(new CustomerEntity { Id = 50001, Name = "川味小馆", BussLineId = (long)BusinessLineEnum.Fb }).Wait();
        }

        public void Dispose()
        {
            UserDialogs.Instance = null;
            StoreRoom.Default.DbContext.CloseAsync().Wait();
        }

        /// <summary>
        /// 开始拜访 at a customer of the food list (which opens it as Fb) in the fence stores the
        /// visit; the customer page finds it open under its business line with its sign-in key
        /// (which the fill-in and information collection hand on), and 结束拜访 closes it.
        /// </summary>
        [Fact]
        public async Task Visit_at_a_food_customer_is_signed_in_with_its_key_and_out()
        {
            Phone.SignIn();
            UserDialogs.Instance = DispatchProxy.Create<IUserDialogs, SalesJobTests.DialogRecorder>();
            DependencyService.Register<IVisitService, LocalVisitService>();
            DependencyService.Register<IIdService, IdService>();
            var customer = new CustomerDetailDto { Id = 50001, Name = "川味小馆", AddressInfo = new AddressInfo { Latitude = 32.0521, Longitude = 118.7915, Address = "南京市玄武区珠江路88号" } };
            var here = new AMapLocationInfo { Latitude = 32.0521, Longitude = 118.7916, Address = "南京市玄武区珠江路88号", ErrorCode = LocationErrorCode.Success };

            var signIn = new SignInViewModel(customer, BusinessCustomerType.Fb, null);
            signIn.OnLocationUpdated(here);
            Assert.True(signIn.InFence);
            await ((AsyncCommand)signIn.OperateCommand).ExecuteAsync();

            var visits = new LocalVisitService();
            var open = await visits.GetLastVisitInfoAsync(Phone.EmployeeId, 50001, DateTime.Today, BusinessLineEnum.SaleOperation);
            Assert.NotNull(open);
            Assert.False(string.IsNullOrEmpty(open.SignInKey));
            Assert.False(open.IsSignOutAlready);

            var signOut = new SignOutViewModel(customer, open.SignInTime.Value, open.Id, BusinessCustomerType.Fb, null);
            signOut.OnLocationUpdated(here);
            await ((AsyncCommand)signOut.OperateCommand).ExecuteAsync();
            Assert.True((await visits.GetLastVisitInfoAsync(Phone.EmployeeId, 50001, DateTime.Today, BusinessLineEnum.SaleOperation)).IsSignOutAlready);
        }

        /// <summary>
        /// 结束拜访 with a note (the extra-info popup) that earns a cash reward closes the note popup
        /// and leaves the reward popup open.
        /// </summary>
        [Fact]
        public async Task Check_out_with_a_note_and_a_reward_closes_the_note_and_shows_the_reward()
        {
            Phone.SignIn();
            RuntimeHelpers.RunClassConstructor(typeof(PerformanceJobTests).TypeHandle);
            UserDialogs.Instance = DispatchProxy.Create<IUserDialogs, SalesJobTests.DialogRecorder>();
            DependencyService.Register<IVisitService, RewardedVisits>();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISettingService, StartMeJobTests.Recorder>());
            DependencyService.Register<IIdService, IdService>();
            var customer = new CustomerDetailDto { Id = 50001, Name = "川味小馆", AddressInfo = new AddressInfo { Latitude = 32.0521, Longitude = 118.7915, Address = "南京市玄武区珠江路88号" } };
            var here = new AMapLocationInfo { Latitude = 32.0521, Longitude = 118.7916, Address = "南京市玄武区珠江路88号", ErrorCode = LocationErrorCode.Success };
            var signIn = new SignInViewModel(customer, BusinessCustomerType.Fb, null);
            signIn.OnLocationUpdated(here);
            await ((AsyncCommand)signIn.OperateCommand).ExecuteAsync();
            var open = await new LocalVisitService().GetLastVisitInfoAsync(Phone.EmployeeId, 50001, DateTime.Today, BusinessLineEnum.SaleOperation);
            var signOut = new SignOutViewModel(customer, open.SignInTime.Value, open.Id, BusinessCustomerType.Fb, null);
            signOut.OnLocationUpdated(here);
            var popups = Rg.Plugins.Popup.Services.PopupNavigation.Instance;
            try
            {
                await ((AsyncCommand)signOut.SignOutWithAdditionalInfoCommand).ExecuteAsync();
                var note = popups.PopupStack.OfType<SignOutAdditionalInfoPopup>().Single();
                typeof(SignOutAdditionalInfoPopup).GetMethod("Button_SignOut_Clicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(note, new object[] { null, EventArgs.Empty });

                await StartMeJobTests.Until(() => popups.PopupStack.OfType<LanvoBex.Mobile.Core.Views.RedPack.RedPackPage>().Any() && !popups.PopupStack.Contains(note));
            }
            finally
            {
                foreach (var page in popups.PopupStack.ToList()) await popups.RemovePageAsync(page);
            }
        }

        private class RewardedVisits : LocalVisitService
        {
            public override async Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, bool waitingRemote = false, CancellationToken cancellationToken = default)
            {
                var result = await base.SignOutAsync(signOutDto, waitingRemote, cancellationToken);
                result.WageAmount = 5;
                return result;
            }
        }

        /// <summary>
        /// 开始拜访 at a customer of the consumer-goods list (which opens it as CpCustomer) keeps the
        /// visit under the line that its page (and 信息采集 behind it) looks the sign-in up under.
        /// </summary>
        [Fact]
        public async Task Visit_at_a_consumer_goods_customer_is_found_under_its_line()
        {
            Phone.SignIn();
            UserDialogs.Instance = DispatchProxy.Create<IUserDialogs, SalesJobTests.DialogRecorder>();
            DependencyService.Register<IVisitService, LocalVisitService>();
            DependencyService.Register<IIdService, IdService>();
            await StoreRoom.Default.GetService<LanvoBex.Mobile.Stores.Service.CustomerService>().CreateAsync(new CustomerEntity { Id = 50003, Name = "惠民超市中山路店", BussLineId = (long)BusinessLineEnum.Cp });
            var customer = new CustomerCpDto { Id = 50003, Name = "惠民超市中山路店", AddressInfo = new AddressInfo { Latitude = 32.0521, Longitude = 118.7915, Address = "南京市玄武区中山路120号" } };

            var signIn = new SignInViewModel(customer, BusinessCustomerType.CpCustomer, null);
            signIn.OnLocationUpdated(new AMapLocationInfo { Latitude = 32.0521, Longitude = 118.7916, Address = "南京市玄武区中山路120号", ErrorCode = LocationErrorCode.Success });
            await ((AsyncCommand)signIn.OperateCommand).ExecuteAsync();

            var open = await new LocalVisitService().GetLastVisitInfoAsync(Phone.EmployeeId, 50003, DateTime.Today, BusinessLineEnum.Cp);
            Assert.False(string.IsNullOrEmpty(open?.SignInKey));
        }

        /// <summary>拜访记录 → a visit's sign-in entry opens its detail page (whose XAML makes its page model) with the sign-in.</summary>
        [Fact]
        public void Sign_in_detail_page_shows_the_visits_sign_in()
        {
            // The page looks its styles up in the app's resources, which the performance tests set.
            RuntimeHelpers.RunClassConstructor(typeof(PerformanceJobTests).TypeHandle);
            SignInDetailPage page = null;
            PerformanceJobTests.OnMainThread(() => page = new SignInDetailPage(new SignInQueryRetDto { SignInTime = new DateTime(2026, 12, 14, 8, 13, 0), SignInLatitude = 32.0521, SignInLongitude = 118.7915 }));
            Assert.IsType<ViewModelBase>(page.BindingContext);
            Assert.Equal("08:13", page.FindByName<Label>("lblTime").Text);
        }

        /// <summary>
        /// 信息采集 at a customer lists the questionnaire sent to it and its sales standard; a
        /// submission that leaves a required topic out is refused, a full one is kept for the upload.
        /// </summary>
        [Fact]
        public async Task Information_collection_lists_the_customers_forms_and_keeps_a_full_answer_for_the_upload()
        {
            var store = StoreRoom.Default.DbContext;
            await store.InsertAllAsync(new object[]
            {
                new QuestionnaireEntity { Id = 1, Title = "餐饮门店用油调研", LaunchType = LaunchTypeEnum.Random, QuestStatus = QuestStatusEnum.Launched, IsValid = true },
                new QuestionnaireModuleEntity { Id = 2, QuestionnaireId = 1, ModuleName = "门店情况", SNo = 1, IsValid = true },
                new QuestionnaireTopicEntity { Id = 3, QuestionnaireId = 1, ModuleId = 2, TopicName = "门店日均客流量", TopicType = TopicTypeEnum.Radio, SNo = 1, IsValid = true },
                new QuestionnaireTopicEntity { Id = 4, QuestionnaireId = 1, ModuleId = 2, TopicName = "主要使用的食用油品牌", TopicType = TopicTypeEnum.Write, SNo = 2, IsValid = true },
                new QuestionnaireTopicOptionEntity { Id = 5, QuestionnaireId = 1, TopicId = 3, OptName = "100-300人", SNo = 1, IsValid = true },
                new QuestionnaireCustomerEntity { Id = 6, CustId = 50001, CustType = 1, LaunchType = LaunchTypeEnum.Random, QuestionnaireId = 1, Title = "餐饮门店用油调研", IsValid = true },
                new SaleStandardEntity { Id = 7, SaleStandardId = 70, StdCustId = 0, SaleStandardName = "南京餐饮门店销售标准", IsValid = true },
            });
            var sfa = new LocalSfaService();

            var questionnaires = await sfa.GetCustScopeQuestionnairesAsync(new QuestionnaireCustScopeQueryCondition { CustId = 50001 });
            Assert.Equal("餐饮门店用油调研", Assert.Single(questionnaires).Title);
            Assert.Equal("南京餐饮门店销售标准", Assert.Single(await new LocalSaleStandardService().GetSaleStandardListAsync(0)).Name);

            var traffic = new QuestionnaireAnswerInfoDto { TopicId = 3, TopicName = "门店日均客流量", Results = new List<ResultDto> { new ResultDto { OptionId = 5, Result = "100-300人" } } };
            var brand = new QuestionnaireAnswerInfoDto { TopicId = 4, TopicName = "主要使用的食用油品牌", Results = new List<ResultDto> { new ResultDto { Result = "金质" } } };
            var refused = await Assert.ThrowsAnyAsync<Exception>(() => sfa.SaveInfoAsync(Answer(traffic), false));
            Assert.Contains("主要使用的食用油品牌", refused.Message);

            Assert.True(await sfa.SaveInfoAsync(Answer(traffic, brand), false));
            var upload = Assert.Single(await new DataUploadService().QueryQuestionnaireList());
            Assert.Equal((1L, 50001L, 2), (upload.QuestionnaireId, upload.CustId, upload.AnswerInfoDtos.Count));
        }

        private static QuestionnaireSubmitRecordDto Answer(params QuestionnaireAnswerInfoDto[] answers) =>
            new QuestionnaireSubmitRecordDto { QuestionnaireId = 1, CustId = 50001, CustType = 1, AnswerInfoDtos = answers.ToList() };

        /// <summary>
        /// The sales-standard download for 川味小馆, which has no linked standard customer, clears that
        /// customer's standards and keeps the standards kept under no customer.
        /// </summary>
        [Fact]
        public async Task Sales_standard_download_keeps_the_standards_of_no_customer()
        {
            var store = StoreRoom.Default.DbContext;
            await store.InsertAllAsync(new object[]
            {
                new SaleStandardEntity { Id = 7, SaleStandardId = 70, StdCustId = 0, SaleStandardName = "南京餐饮门店销售标准", IsValid = true },
                new SaleStandardEntity { Id = 8, SaleStandardId = 80, StdCustId = 50001, SaleStandardName = "川味小馆门店标准", IsValid = true },
            });

            // The module's download, fed with no files as after its unzip.
            var download = new SyncDownSaleStandardManager(new DataTransferQueryDto { CustomerIds = new List<long> { 50001 } });
            await (Task)typeof(SyncDownToStoreDBManager).GetMethod("OnProcessArchiveAsync", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(download, new object[] { new string[0], new string[0], null, true, null, CancellationToken.None });

            Assert.Equal("南京餐饮门店销售标准", Assert.Single(await store.Table<SaleStandardEntity>().ToListAsync()).SaleStandardName);
        }
    }

    /// <summary>
    /// Job 6, attendance: 打卡 is refused without a type and then without a photo; with both the
    /// photo is uploaded and the check-in posts its type, photo key and place.
    /// </summary>
    [Collection(VisitFlowCollection.Name)]
    public class AttendanceJobTests
    {
        static AttendanceJobTests() => Phone.Prepare();

        [Fact]
        public async Task Check_in_needs_a_type_and_a_photo_then_posts_them()
        {
            Phone.SignIn();
            var server = DispatchProxy.Create<IVisitService, CheckInServer>();
            DependencyService.RegisterSingleton(server);
            DependencyService.RegisterSingleton(DispatchProxy.Create<IFileService, CheckInServer>());
            var dialogs = DispatchProxy.Create<IUserDialogs, SalesJobTests.DialogRecorder>();
            UserDialogs.Instance = dialogs;
            try
            {
                var page = new CheckAttendanceViewModel(new CustomerCpDto { AddressInfo = new AddressInfo() }, null);
                var here = new AMapLocationInfo { Latitude = 32.0521, Longitude = 118.7915, Title = "川味小馆", Address = "南京市玄武区珠江路88号" };
                page.OnLocationUpdated(here);
                // The popup that 打卡 opens (CheckAttendanceInfoPopPage) hands what is filled in to the page's handler.
                var handedOn = (Action<SignInAdditionalInfo>)Delegate.CreateDelegate(typeof(Action<SignInAdditionalInfo>), page, "SignInWithAdditionalInfoAsync");
                var info = new CheckAttendanceInfoViewModel(page.CustomerAddress, here, null, handedOn);

                await ((AsyncCommand)info.SignInCommand).ExecuteAsync();
                Assert.Equal("请选择打卡类型", SalesJobTests.DialogRecorder.Messages[^1]);
                info.SwitchRowCommand.Execute(info.TypeSources.First(t => t.Data == ChuckAttendanceTypeEnum.Meeting));
                await ((AsyncCommand)info.SignInCommand).ExecuteAsync();
                Assert.Equal("请拍照", SalesJobTests.DialogRecorder.Messages[^1]);
                Assert.Null(CheckInServer.Posted);

                info.Images.Add(new ShowPhoto { PhotoPath = Phone.Picture() });
                await ((AsyncCommand)info.SignInCommand).ExecuteAsync();
                for (var i = 0; i < 50 && CheckInServer.Posted == null; i++) await Task.Delay(100);
                var posted = CheckInServer.Posted;
                Assert.NotNull(posted);
                Assert.Equal(ChuckAttendanceTypeEnum.Meeting, posted.Type);
                Assert.Equal(new[] { "checkin-photo-key" }, posted.Photos);
                Assert.Equal("南京市玄武区珠江路88号", posted.Address);
            }
            finally
            {
                UserDialogs.Instance = null;
            }
        }

        /// <summary>The server's side of a check-in: the photo upload answers its key, the
        /// check-in is kept.</summary>
        public class CheckInServer : DispatchProxy
        {
            public static CheckAttendanceRequestDto Posted;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case nameof(IFileService.UploadImages):
                        return Task.FromResult(new CustomerImageResultDto { Name = "checkin-photo-key", PhotoKey = "checkin-photo-key" });
                    case nameof(IVisitService.PunchTimeAsync):
                        Posted = (CheckAttendanceRequestDto)args[0];
                        return Task.FromResult(true);
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }
    }

    /// <summary>The visit screens share the local store, the registered services and the dialogs
    /// with the other job tests, so they run on their own.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class VisitFlowCollection
    {
        public const string Name = "VisitFlow";
    }

    /// <summary>The phone the job tests run on: the main looper, Forms and the services the
    /// platform hands in (service factory, map distances, location), a signed-in employee, a local
    /// store, new API clients.</summary>
    internal static class Phone
    {
        public const long EmployeeId = 20001;
        private static readonly object Gate = new object();

        public static void Prepare()
        {
            lock (Gate)
            {
                if (Android.OS.Looper.MainLooper == null)
                {
                    var prepared = new ManualResetEventSlim();
                    new Thread(() => { Android.OS.Looper.PrepareMainLooper(); prepared.Set(); Android.OS.Looper.Loop(); }) { IsBackground = true }.Start();
                    prepared.Wait();
                }
                Xamarin.Forms.Forms.Init(null, null);
                DependencyService.RegisterSingleton<IServiceFactory>(new ServiceFactory());
                DependencyService.RegisterSingleton(DispatchProxy.Create<IAMapService, Device>());
                if (WPlatform.Instance == null)
                {
                    WPlatform.Init(new WPlatform.Configraution { LocationFactory = DispatchProxy.Create<ILocationFactory, Device>() });
                }
            }
        }

        /// <summary>A token issued now and the employee's profile, as the sign-in keeps them.</summary>
        public static void SignIn()
        {
            static string Part(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            var issued = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            PreferenceService.SaveToken(new TokenResultDto { AccessToken = $"{Part("{}")}.{Part($"{{\"sub\":\"10001\",\"iat\":{issued},\"exp\":{issued + 7200}}}")}.sig", ExpiresIn = 7200 });
            PreferenceService.SaveProfile(new ProfileDto { Id = 10001, UserName = "sales01", EmployeeId = EmployeeId, EmployeeName = "王明", BelongType = 2, CompanyId = 1 });
        }

        /// <summary>A new local store in the folder (the app data folder), of the signed-in employee.</summary>
        public static void OpenStore(string folder)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", folder);
            StoreRoom.Init(new Configraution().DBPath(Path.Combine(folder, "store.db3")).AppScaffold(new Scaffold()));
        }

        /// <summary>Drops the API clients built so far (each keeps the host of its first use), so the
        /// next ones take the host and handler set now.</summary>
        public static void NewApiClients() =>
            ((System.Collections.IDictionary)typeof(LanvoBex.Mobile.Service.Core.RequestApiManager).GetField("_clients", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(LanvoBex.Mobile.Service.Core.RequestApiManager.Current)).Clear();

        /// <summary>A picture file as the camera leaves one.</summary>
        public static string Picture()
        {
            var path = Path.Combine(Path.GetTempPath(), "checkin-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            return path;
        }

        private class Scaffold : IAppScaffold
        {
            public double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng) => 0;
            public long EmpId => EmployeeId;
            public string EmpName => "王明";
            public string UserName => "sales01";
            public long UserId => 10001;
            public int BelongType => 2;
            public long CompanyId => 1;
            public bool IsAdmin => false;
        }

        private class ServiceFactory : IServiceFactory
        {
            public TService GetService<TService>() where TService : class => DependencyService.Get<TService>();
            public TService GetService<TService>(object[] parameters) where TService : class => DependencyService.Get<TService>();
            public TService GetService<TService>(TService target) where TService : class => target;
            public TService GetService<TService>(Func<TService> factory) where TService : class => factory();
        }

        /// <summary>The device's map and location: distances are short, a location client never fixes.</summary>
        public class Device : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IAMapService.CalculatDistance)) return 10d;
                if (targetMethod.Name == nameof(ILocationFactory.CreateLocationClient)) return DispatchProxy.Create<ILocationClient, Device>();
                if (targetMethod.Name == nameof(ILocationClient.ToObservable)) return System.Reactive.Linq.Observable.Never<AMapLocationInfo>();
                if (targetMethod.Name == nameof(ILocationClient.StartLocationAsync)) return Task.FromResult<AMapLocationInfo>(null);
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Security;
using LanvoBex.Mobile.Core.ViewModels.User;
using LanvoBex.Mobile.Core.Views.RedPack;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 1 and 4 from the start: a new user registers through the four steps (the employee
    /// type picked from the server's list); data kept offline is uploaded, and a reward the server
    /// answers for it opens the reward popup.
    /// </summary>
    [Collection("XamarinForms")]
    public class StartMeJobTests
    {
        static StartMeJobTests() => Phone.Prepare();

        /// <summary>
        /// Job 1, registration: a form without an employee type is refused; with the type picked
        /// from the server's list, the code, the password and the request follow, and the request
        /// carries the picked type.
        /// </summary>
        [Fact]
        public async Task New_user_registers_with_the_picked_employee_type()
        {
            var dialogs = DispatchProxy.Create<IUserDialogs, Recorder>();
            UserDialogs.Instance = dialogs;
            DependencyService.RegisterSingleton(DispatchProxy.Create<IAccountService, Recorder>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<IBaseDataService, Recorder>());
            RequestApiManager.Current.Host = "http://127.0.0.1:1";
            RequestApiManager.Current.HandlerFactory = () => new LovValueServer();
            Phone.NewApiClients();
            try
            {
                var register = new RegisterViewModel();
                var form = register.BaseInfoModel;
                (form.RegionId, form.DistributorId, form.CompanyId, form.DepartmentId) = (320100, 3001, 1, 501);
                (form.Name, form.Phone) = ("新用户", "13900001901");

                register.NextStepCommand.Execute("2");
                await Until(() => Recorder.Messages.Any());
                Assert.Contains("请选择职员类型", Recorder.Messages.Last());
                Assert.Equal(1, register.Step);

                // The employee type from its pick list, filled from the server's LOV values; the
                // pick is handed on as the pick page hands it (id, name, code).
                var pick = new EmployeeTypePickViewModel { Codes = new List<string> { "2", "3" } };
                pick.SelectCallback = item => (form.EmployeeTypeCode, form.EmployeeTypeName) = (item.Code, item.Name);
                pick.Initialize();
                await Until(() => pick.Items.Count == 2);
                pick.SelectCommand.Execute(new ItemTappedEventArgs(null, pick.Items.Single(i => i.Name == "业务代表"), 0));

                register.NextStepCommand.Execute("2");
                await Until(() => register.Step == 2);
                register.CaptchaModel.Captcha = "123456";
                register.NextStepCommand.Execute("3");
                await Until(() => register.Step == 3);
                register.PasswordModel.Password = register.PasswordModel.ConfirmPassword = "Abc123456";
                register.NextStepCommand.Execute("4");
                await Until(() => register.Step == 4);

                var request = Recorder.Registered.Single();
                Assert.Equal(("13900001901", "2", "0", 501L), (request.UserName, request.EmpType, request.PostType, request.DeptId));
                Assert.Equal("123456", request.CaptchaCode);
            }
            finally
            {
                RequestApiManager.Current.HandlerFactory = null;
                Phone.NewApiClients();
                UserDialogs.Instance = null;
                Recorder.Reset();
            }
        }

        /// <summary>
        /// Job 1, sign-in: when the gateway fails the sign-in (502: an error with no body), the
        /// sign-in shows its failure toast.
        /// </summary>
        [Fact]
        public async Task A_sign_in_the_gateway_fails_shows_the_failure()
        {
            UserDialogs.Instance = DispatchProxy.Create<IUserDialogs, Gateway502>();
            DependencyService.RegisterSingleton(DispatchProxy.Create<IAccountService, Gateway502>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<LanvoBex.Mobile.Core.Shared.IDeviceInfoService, Gateway502>());
            try
            {
                var login = new LanvoBex.Mobile.Core.ViewModels.LoginViewModel { Username = "sales02", Password = "Sales@123", AgreeTerms = true };
                await login.LoginAsync();
                Assert.Contains("登录失败，服务器响应失败", Recorder.Messages);
            }
            finally
            {
                UserDialogs.Instance = null;
                Recorder.Reset();
            }
        }

        /// <summary>The services as Recorder answers them (toasts kept too), but the gateway answers
        /// sales02's sign-in with 502, as ApiResponseHelper reports it.</summary>
        public class Gateway502 : Recorder
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IAccountService.GetTokenAsync) && ((LoginRequest)args[0]).Username == "sales02")
                    throw new LanvoBex.Mobile.Service.Apis.RequestFailedException(default, "服务器响应失败");
                if (args?.FirstOrDefault() is ToastConfig toast)
                    Messages.Add(toast.Message);
                return base.Invoke(targetMethod, args);
            }
        }

        /// <summary>
        /// Job 4, the offline upload (待上传数据 → 手动上传): the upload completes, and the reward
        /// the server answered for an uploaded visit opens the reward popup once the hook is on.
        /// </summary>
        [Fact]
        public async Task Offline_upload_completes_and_opens_the_reward_popup()
        {
            DependencyService.RegisterSingleton(DispatchProxy.Create<IDataUploadService, Recorder>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISettingService, Recorder>());
            var completed = new TaskCompletionSource<string>();
            EventHandler done = (_, _) => completed.TrySetResult("completed");
            EventHandler<SyncException> failed = (_, e) => completed.TrySetResult(e.Message);
            GlobalDataUploadHelper.Instance.Completed += done;
            GlobalDataUploadHelper.Instance.Failed += failed;
            RedPacketHook.Instance.Hook();
            try
            {
                GlobalDataUploadHelper.Instance.Run();
                Assert.Equal("completed", await completed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
                await Until(() => PopupNavigation.Instance.PopupStack.OfType<RedPackPage>().Any());
            }
            finally
            {
                EventBus.Current.SendLogStatusOut(null);
                GlobalDataUploadHelper.Instance.Completed -= done;
                GlobalDataUploadHelper.Instance.Failed -= failed;
                foreach (var page in PopupNavigation.Instance.PopupStack.ToList())
                {
                    await PopupNavigation.Instance.RemovePageAsync(page);
                }
            }
        }

        internal static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(condition(), string.Join(" / ", Recorder.Messages));
        }

        /// <summary>The server's answer to the LOV lookup of the employee types, as the server stand-in sends it.</summary>
        private class LovValueServer : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent("{\"totalCount\":2,\"items\":[{\"id\":71,\"code\":\"2\",\"name\":\"业务代表\",\"isValid\":true}," +
                                                "{\"id\":72,\"code\":\"3\",\"name\":\"司机\",\"isValid\":true}]}", Encoding.UTF8, "application/json")
                });
        }

        /// <summary>
        /// The services the two jobs call: dialogs (their messages kept, every question answered
        /// yes), the account service (the request registered), the base data (no employee under
        /// the phone), the upload (a visit whose answer carries a reward) and the settings.
        /// </summary>
        public class Recorder : DispatchProxy
        {
            public static readonly List<string> Messages = new List<string>();
            public static readonly List<RegisterRequest> Registered = new List<RegisterRequest>();

            public static void Reset()
            {
                Messages.Clear();
                Registered.Clear();
            }

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "AlertAsync" or "Alert" or "Toast" when args[0] is string message:
                        Messages.Add(message);
                        break;
                    case nameof(IAccountService.RegisterAsync):
                        Registered.Add((RegisterRequest)args[0]);
                        return Task.FromResult(new IdentityUserDto { Id = 1901 });
                    case nameof(IAccountService.GetTokenAsync):
                        return Task.FromResult(new TokenResultDto { AccessToken = "header.payload.signature", ExpiresIn = 7200 });
                    case nameof(IAccountService.GetProfileAsync):
                        return Task.FromResult(new ProfileDto { Id = 10001, UserName = "sales01" });
                    case nameof(IAccountService.GetMenusAsync):
                        return Task.FromResult(new List<LanvoBex.Mobile.Data.Models.Menu.MenuViewDto>());
                    case nameof(IBaseDataService.FindDistributorEmployeesAsync):
                        return Task.FromResult(new List<EmployeeDto>());
                    case nameof(IDataUploadService.UploadSignAsync):
                        ((Action<int, string>)args[1])(1, "{\"WageAmount\":8.8,\"WageRuleCount\":1}");
                        break;
                }
                var type = targetMethod.ReturnType;
                if (type == typeof(Task)) return Task.CompletedTask;
                if (type == typeof(Task<bool>)) return Task.FromResult(true);
                if (type == typeof(Task<int>)) return Task.FromResult(0);
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }

    /// <summary>Job 1 over the local store (in the app data folder), so it runs beside the other store tests.</summary>
    [Collection(VisitFlowCollection.Name)]
    public class SignInAgainJobTests
    {
        static SignInAgainJobTests() => Phone.Prepare();

        /// <summary>
        /// Job 1, signing in again as the same user (after 退出登录, 修改密码 or a lost token): the
        /// user's store, already open, stays open for what the app reads after the sign-in.
        /// </summary>
        [Fact]
        public async Task Signing_in_again_as_the_same_user_keeps_the_store_open()
        {
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sign-in-" + Guid.NewGuid().ToString("N")));
            DependencyService.RegisterSingleton(DispatchProxy.Create<IAccountService, StartMeJobTests.Recorder>());
            var request = new LoginRequest { Username = "sales01", Password = "Sales@123" };
            await new LoginModel().LoginAsync(request, true);
            var store = LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext;
            await new LoginModel().LoginAsync(request, true);
            Assert.Same(store, LanvoBex.Mobile.Stores.StoreRoom.Default.DbContext);
            Assert.Equal(0, await store.Table<LanvoBex.Mobile.Stores.Entity.CustomerEntity>().CountAsync());
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Component.Widget.TabView;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.LocalAuthentication;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.Customer;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Global;
using LanvoBex.Mobile.Core.Views.Main;
using LanvoBex.Mobile.Core.Views.Security;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Quartz;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// The application: shared resources (App.xaml), the services the pages resolve through
    /// DependencyService, and the page shown at each turn of the sign-in flow (SetupMainPage).
    /// Services that only the platform implements (device, map, toast, keyboard, scanner,
    /// IServiceFactory ...) are registered by the platform project before the App is created.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        private Page _mainTabPage;
        private MainTab _mainTab;

        public App()
        {
            InitializeComponent();

            KxForms.Init();
            PreferenceService.Init();
            ConfigureApis();
            RegisterServices();

            // Every sign-in (password, SMS, domain, pattern, biometric) ends in LoginModel, which
            // raises LoginSucceed; the main tabs then take over.
            EventBus.Current.LoginSucceed += (sender, args) =>
            {
                // The sign-in opened the user's own store: the services are made anew on it.
                RegisterServices();
                // The reward popups of uploads; the hook lets go at each sign-out.
                RedPacketHook.Instance.Hook();
                Device.BeginInvokeOnMainThread(() => SetupMainPage(TriggerType.Login));
            };
            if (AuthorizationServices.HadToken)
            {
                PermissionServices.LoadPermission();
                RedPacketHook.Instance.Hook();
            }
            EventBus.Current.TabChanged += (sender, index) =>
            {
                if (_mainTab != null && index >= 0 && index < _mainTab.TabItems.Count)
                {
                    _mainTab.SelectedIndex = index;
                }
            };

            SetupMainPage(TriggerType.Init);
        }

        protected override async void OnStart()
        {
            AppCenter.Start($"android={ApiConstants.AppCenterKeyForAndroid};ios={ApiConstants.AppCenterKeyForIos}",
                typeof(Analytics), typeof(Crashes));

            AutoSignOutService.Init();
            await StartAutomaticUpdateJobsAsync();

            // First launch: the privacy consent must be given before the app is used.
            await AppPrivacyPage.CheckPrivacy();
        }

        /// <summary>
        /// Schedules the jobs marked [AutomaticUpdateJob] with Quartz: first after DelayMinutes, then
        /// by their Cron, else every Interval minutes (each job skips its run while no one is signed in).
        /// </summary>
        private static async Task StartAutomaticUpdateJobsAsync()
        {
            var scheduler = await QuartzSchedulerBuilder.Create().BuildScheduler();
            foreach (var type in typeof(App).Assembly.GetTypes().Where(t => typeof(IJob).IsAssignableFrom(t)))
            {
                var job = type.GetCustomAttribute<AutomaticUpdateJobAttribute>();
                if (job == null)
                {
                    continue;
                }

                IScheduleBuilder schedule = string.IsNullOrEmpty(job.Cron)
                    ? SimpleScheduleBuilder.Create().WithInterval(TimeSpan.FromMinutes(job.Interval)).RepeatForever()
                    : CronScheduleBuilder.Create(job.Cron);
                var trigger = TriggerBuilder.Create().WithIdentity(job.Identity)
                    .StartAt(DateTimeOffset.Now.AddMinutes(job.DelayMinutes)).WithSchedule(schedule).Build();
                await scheduler.ScheduleJob(JobBuilder.Create().OfType(type).WithIdentity(job.Identity).Build(), trigger);
            }
            await scheduler.Start();
        }

        /// <summary>
        /// Shows the page that belongs to a turn of the sign-in flow. At start a user with a
        /// pattern or biometric sign-in gets that page, everyone else the main tabs (signed-out
        /// users are sent to the login page by the functions that need a sign-in). After a sign-in
        /// new main tabs (for the user now signed in) come with a welcome; after a sign-out the
        /// main tabs stay, signed out; a forced sign-out, a reset password or a fast sign-in given
        /// up lead to the password login page.
        /// </summary>
        public static void SetupMainPage(TriggerType triggerType)
        {
            var app = (App)Current;
            switch (triggerType)
            {
                case TriggerType.Init:
                    if (PreferenceService.IsSetGesturePassword)
                    {
                        SetupMainPage(new LoginWithPatternLockPage());
                    }
                    else if (PreferenceService.IsSetBiometricLogin != BiometricType.None)
                    {
                        SetupMainPage(new LoginWithBiometricPage());
                    }
                    else
                    {
                        app.ShowMainTab();
                    }
                    break;
                case TriggerType.Login:
                    app._mainTabPage = CreateMainTabPage();
                    SetupMainPage(app._mainTabPage);
                    NavigationHelper.PushPopup(new WelcomeLoginPage());
                    break;
                case TriggerType.Logout:
                    app.ShowMainTab();
                    break;
                case TriggerType.KickOff:
                case TriggerType.ResetPassword:
                case TriggerType.NoFastLogin:
                    SetupMainPage(new LoginPage());
                    break;
            }
        }

        /// <summary>
        /// Makes <paramref name="page"/> the root of a new navigation page and shows it.
        /// </summary>
        public static void SetupMainPage(Page page)
        {
            var app = (App)Current;
            NavigationPage.SetHasNavigationBar(page, false);
            var navigationPage = new NavigationPage(page);
            app.NaviPage = navigationPage;
            app.MainPage = navigationPage;
        }

        /// <summary>
        /// Path of a user's local database: the file StoreRoom opens for that user
        /// (AppDataDirectory/&lt;user id&gt;/db_4.0.11.db3); its folder is made when missing.
        /// </summary>
        public static string GetDatabasePath(long userId)
        {
            var folder = Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, userId.ToString()));
            return Path.Combine(folder.FullName, "db_4.0.11.db3");
        }

        /// <summary>
        /// Goes back to the main tabs when they are already the root, or shows new ones.
        /// </summary>
        private void ShowMainTab()
        {
            if (_mainTabPage != null && NaviPage?.Navigation.NavigationStack.FirstOrDefault() == _mainTabPage)
            {
                NaviPage.Navigation.PopToRootAsync(false);
                return;
            }

            _mainTabPage = CreateMainTabPage();
            SetupMainPage(_mainTabPage);
        }

        /// <summary>
        /// The main tabs: home, customers, bills and "me", each showing its part of MainViewModel.
        /// A function that moves to another tab (EventBus.SendTabChanged) selects it.
        /// </summary>
        private static Page CreateMainTabPage()
        {
            var mainTab = new MainTab();
            ((App)Current)._mainTab = mainTab;
            mainTab.TabItems.Add(new TabViewItem { Text = Resource.MainShellTabTitle_Home, Icon = "icon_shell_tab_home", Content = new HomePage() });
            mainTab.TabItems.Add(new TabViewItem { Text = Resource.MainShellTabTitle_Customer, Icon = "icon_shell_tab_customer", Content = new CustomerPage() });
            mainTab.TabItems.Add(new TabViewItem { Text = Resource.Order, Icon = "icon_shell_tab_order", Content = new BillsPage() });
            mainTab.TabItems.Add(new TabViewItem { Text = Resource.Mine, Icon = "icon_shell_tab_personal", Content = new MePage() });

            return new ContentPage
            {
                Content = mainTab,
                BindingContext = new MainViewModel()
            };
        }

        /// <summary>
        /// The gateway hosts come from ApiConstants: the SSO gateway for the account API, the file
        /// gateway for the file API, GARTEDOR for all others. Every request carries the signed-in
        /// user's token.
        /// </summary>
        private static void ConfigureApis()
        {
            var apiManager = RequestApiManager.Current;
            apiManager.Host = ApiConstants.HOST_GARTEDOR;
            apiManager.Hosts[typeof(IAccountApi)] = ApiConstants.HOST_SSO;
            apiManager.Hosts[typeof(IFileApi)] = ApiConstants.HOST_FILE;
            apiManager.HandlerFactory = () => new TokenHandler();
        }

        private static void RegisterServices()
        {
            // Server-only services
            DependencyService.Register<IAccountService, AccountService>();
            DependencyService.Register<IAppRecordService, AppRecordService>();
            DependencyService.Register<IChefService, ChelfService>();
            DependencyService.Register<IKaService, KaService>();
            DependencyService.Register<IPrivacyService, PrivacyService>();
            DependencyService.Register<IPromotionService, PromotionService>();
            DependencyService.Register<ISalaryService, SalaryService>();
            DependencyService.Register<ISaleVolumeService, SaleVolumeService>();
            DependencyService.Register<ISubsidiaryOrderService, SubsidiaryOrderService>();
            DependencyService.Register<ISystemService, SystemService>();
            DependencyService.Register<IUserService, UserService>();
            DependencyService.Register<IVersionService, VersionService>();
            DependencyService.Register<IFileService, FileService>();
            DependencyService.Register<ICacheService, DefaultCacheService>();

            // Services that read the downloaded base data on the device and keep offline work
            // for the upload; the app's own variants where Core has them
            DependencyService.Register<IBaseDataService, LocalBaseDataService>();
            DependencyService.Register<ICustomerService, LocalCustomerService>();
            DependencyService.Register<IInventoryService, LocalInventoryService>();
            DependencyService.Register<ISaleOrderService, LocalSaleOrderService>();
            DependencyService.Register<ISaleStandardService, LocalSaleStandardService>();
            DependencyService.Register<ILocalDataService, LocalDataService>();
            DependencyService.Register<IDataClearService, DataClearService>();
            DependencyService.Register<IIdService, IdService>();
            DependencyService.Register<IProductService, AppProductService>();
            DependencyService.Register<ISedoOrderService, AppSedoService>();
            DependencyService.Register<ISfaService, AppSfaService>();
            DependencyService.Register<IVisitService, AppVisitService>();
            DependencyService.Register<IDataUploadService, RemoteDataUploadService>();

            // Store scaffold, Core services and the proxy generator of the service factory
            DependencyService.Register<IAppScaffold, StoreScaffold>();
            DependencyService.Register<IUrlConfigService, UrlConfigService>();
            DependencyService.Register<AmazonStorageService>();
            DependencyService.RegisterSingleton(new ProxyGenerator());
        }

        /// <summary>
        /// Adds "Authorization: Bearer &lt;token&gt;" while a user is signed in. While the token is
        /// being refreshed by force, requests other than the sign-in ones wait for the new token
        /// (TokenManageService.NotWaitForceRefreshToken).
        /// </summary>
        private class TokenHandler : DelegatingHandler
        {
            public TokenHandler() : base(new HttpClientHandler())
            {
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                while (TokenManageService.Instance.IsForceRefreshToken && !TokenManageService.NotWaitForceRefreshToken(request))
                {
                    await Task.Delay(100, cancellationToken);
                }

                var token = PreferenceService.Token;
                if (!string.IsNullOrEmpty(token) && request.Headers.Authorization == null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                return await base.SendAsync(request, cancellationToken);
            }
        }
    }
}

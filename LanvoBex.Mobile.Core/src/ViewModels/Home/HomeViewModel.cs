/*
 * Drives a home screen that is a web page: it points a web view at the home page URL carrying the
 * stored token, and offers methods taking a parameter string and a callback name that open native
 * pages or answer by running script in that page. Init subscribes to token-refresh, logout and
 * notice-read events, and logout reloads the URL and removes all three subscriptions, so Init has
 * to run again for them to return. The quick-menu request builds a list from the functional-auth
 * tree, keeps only the user's chosen quick-navigation entries, attaches native method names from a
 * static map and returns the list as JSON through the callback. Most openers first call
 * CheckLoginAsync, which shows the login page and returns false when no token is held. All script
 * goes out through the JsAction delegate, which whoever owns this view model has to assign.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Achievement;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.CheckAttendance;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Review;
using LanvoBex.Mobile.Core.Views.Zalnotix;
using LanvoBex.Mobile.Core.Views.GloalAchieved;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Core.Views.Integral;
using LanvoBex.Mobile.Core.Views.Inventory;
using LanvoBex.Mobile.Core.Views.Main;
using LanvoBex.Mobile.Core.Views.PhotoInspection;
using LanvoBex.Mobile.Core.Views.Promotion;
using LanvoBex.Mobile.Core.Views.QRCodeRecivie;
using LanvoBex.Mobile.Core.Views.Salary;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Core.Views.VisitPlan;
using LanvoBex.Mobile.Core.Views.Web;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Data.Enums;
using static LanvoBex.Mobile.Core.Seedwork.Msg;

namespace LanvoBex.Mobile.Core.ViewModels.Home
{
    /// <summary>
    /// The static NativePathCollection map pairs quick-function codes with names of methods of this
    /// class, written with nameof so a rename keeps the strings in step; FetchHomeFunctionsAsync
    /// copies a matching name into an entry's Path, and codes absent from the map leave Path null.
    /// </summary>
    public class HomeViewModel : ViewModelBase
    {
        /// <summary>
        /// 功能的Logo地址与原生地址对应关系
        /// </summary>
        private static readonly Dictionary<string, string> NativePathCollection = new()
        {
            [HomPageCodes.QuickFunctions.AppVisitQuery] = nameof(OpenVisitListPage),
            [HomPageCodes.QuickFunctions.AppReceivableQuery] = nameof(OpenReceivablePage),
            [HomPageCodes.QuickFunctions.AppPerformanceBoard] = nameof(OpenAchementBoradPage),
            [HomPageCodes.QuickFunctions.AppFcMall] = nameof(OpenZalnotixPage),
            [HomPageCodes.QuickFunctions.AppReceiveMoneyCode] = nameof(OpenReceivableCodePage),
            [HomPageCodes.QuickFunctions.AppQuickOrder] = nameof(OpenCreateBillPage),
            [HomPageCodes.QuickFunctions.AppPhotoCheck] = nameof(OpenPhontChuckPage),
            [HomPageCodes.QuickFunctions.AppPromotion] = nameof(OpenPromotionPage),
            [HomPageCodes.QuickFunctions.AppInfoGather] = nameof(OpenInfoGatherPage),
            [HomPageCodes.QuickFunctions.AppVansaleStockTransfer] = nameof(OpenAppVansaleStockTransfer),
            [HomPageCodes.QuickFunctions.AppStockQuery] = nameof(OpenProductStockListPage),
            [HomPageCodes.QuickFunctions.AppPriceApproval] = nameof(OpenPriceApprovalPage),
            [HomPageCodes.QuickFunctions.AppVisitPlan] = nameof(OpenVisitPlanPage),
            [HomPageCodes.QuickFunctions.AppEmpSales] = nameof(OpenAppEmpSales),
            [HomPageCodes.QuickFunctions.AppBusinessAnalysis] = nameof(OpenAppAnalysis),
            [HomPageCodes.QuickFunctions.AppCateringFuture] = nameof(OpenAppCateringFuture),
            [HomPageCodes.QuickFunctions.AppShopReview] = nameof(OpenCustomerReview),
            [HomPageCodes.QuickFunctions.AppManagementAnalysis] = nameof(OpenManagementAnalysis),
            [HomPageCodes.QuickFunctions.AppCompass] = nameof(OpenDistributionMap)
        };

        /// <summary>
        /// Backing field for WebSource; SetWebViewSource compares its Url with the freshly built
        /// URL to decide whether to replace it.
        /// </summary>
        private UrlWebViewSource _source;

        /// <summary>
        /// Runs a script string in the hosted page and hands back its task; LoadJsAsync copes with
        /// this being unset, but OnNoticeRead invokes it directly.
        /// </summary>
        public Func<string, Task> JsAction { get; set; }


        public HomeViewModel()
        {

        }

        public UrlWebViewSource WebSource
        {
            get => _source;
            // SetProperty stores the value and raises property-changed, which is what a binding on
            // WebSource reacts to, so only assigning a new object makes the view reload.
            set => SetProperty(ref _source, value);
        }

        /// <summary>
        /// Pair each call with a later OnLogout: that is where these handlers come off, and calling
        /// Init twice in between would attach the EventBus handlers twice.
        /// </summary>
        public void Init()
        {
            EventBus.Current.OnTokenRefreshed += OnTokenRefreshedHandler;
            EventBus.Current.LogStatusOut += OnLogout;
            // The message name here has to match the string passed to Unsubscribe in OnLogout, or
            // the subscription is never removed.
            MessagingCenter.Instance.Subscribe<NoticeRead>(this, "Msg.NoticeRead", OnNoticeRead);
        }

        private void OnTokenRefreshedHandler(object sender, EventArgs e)
        {
            // A refreshed token changes the query string, so the comparison in SetWebViewSource
            // sees a new URL and reloads the page with it.
            SetWebViewSource();
        }

        private void OnLogout(object sender, EventArgs e)
        {
            // The URL is rebuilt from whatever token is stored at this moment, before the
            // subscriptions made in Init are dropped.
            SetWebViewSource();
            EventBus.Current.OnTokenRefreshed -= OnTokenRefreshedHandler;
            EventBus.Current.LogStatusOut -= OnLogout;
            MessagingCenter.Instance.Unsubscribe<NoticeRead>(this, "Msg.NoticeRead");
        }

        /// <summary>
        /// Builds the home URL from ApiConstants.HomePageUrl plus the token, and replaces WebSource
        /// only when that URL differs from the current one or force is true.
        /// </summary>
        public void SetWebViewSource(bool force = false)
        {
            // Without internet access the method returns at once and the page already shown stays
            // as it is.
            if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                return;
            }

            try
            {
                string source = ApiConstants.HomePageUrl;
                if (!string.IsNullOrWhiteSpace(PreferenceService.Token))
                {
                    // For a stored token "abc" the URL becomes HomePageUrl +
                    // "?token=Bearer%20abc", the space written as %20; with no token the bare URL
                    // is used.
                    source += $"?token=Bearer%20{PreferenceService.Token}";
                }

                if (!force)
                {
                    // When not forced, an unchanged URL returns here so the page is not reloaded
                    // on every call; a null WebSource yields a null Url, which never equals the
                    // built string.
                    if (string.Equals(WebSource?.Url, source))
                    {
                        return;
                    }
                }

                // A new source object is assigned even when forced with an identical URL, which is
                // how a forced call reloads the same page.
                WebSource = new UrlWebViewSource { Url = source };
            }
            catch (Exception ex)
            {
                // Any failure is tracked and swallowed, leaving WebSource untouched.
                ex.Track();
            }
        }




        private void OnNoticeRead(NoticeRead obj)
        {
            // Asks the page to refresh its notices by running its window.refreshNotice function.
            JsAction.Invoke("window.refreshNotice()");
        }

        //获取首页快捷菜单
        public async void FetchHomeFunctions(string param, string callback)
        {
            var result = new HomeFunctionResult();
            try
            {
                // Success values are set before the await; if the fetch throws, the catch
                // overwrites them with code 0 and an error message.
                result.Code = 1;
                result.Message = "Success";
                result.Functions = await FetchHomeFunctionsAsync();
            }
            catch (Exception ex)
            {
                ex.Track();
                result.Code = 0;
                // The message combines a fixed failure text with what GetMessageForHttpException
                // extracts from the exception.
                result.Message = "加载菜单失败!" + GetMessageForHttpException(ex);
            }

            var callbackResultJsonString = JsonConvert.SerializeObject(result);
            // The callback name is called with the serialized result as its only argument, so
            // callback "render" produces render({...}); the returned task is not awaited.
            LoadJsAsync($"{callback}({callbackResultJsonString})");
        }

        //获取首页快捷菜单
        private async Task<List<HomeFunction>> FetchHomeFunctionsAsync()
        {
            var functions = new List<HomeFunction>();
            // A missing home module, or one with no children, returns an empty list rather than
            // null.
            var homeModule = FunctionalAuthHelper.Instance.FindFunction(MoudleDefine.Home.Module);
            if (homeModule == null || homeModule.Children == null || homeModule.Children.Count <= 0)
            {
                return functions;
            }

            foreach (var moudleChild in homeModule.Children)
            {
                // Path is cleared after construction, so top-level entries carry no native path;
                // only quick-navigation children get one below.
                var homeFunc = new HomeFunction(moudleChild) { Path = null };
                functions.Add(homeFunc);

                // Only the quick-navigation group is filtered and reordered; every other group is
                // added as built from the module.
                if (moudleChild.Code == HomPageCodes.QuickNavi && moudleChild.Children != null)
                {
                    // These are the quick functions chosen for the user, and their order sets the
                    // order of the result.
                    var quickVms = await FunctionalAuthHelper.Instance.GetHomeFastNaviFunctionsAsync();
                    var newVms = new List<HomeFunction>();
                    foreach (var child in quickVms)
                    {
                        // Each chosen code is matched against the group's children; with module
                        // children A, B, C and chosen codes C, A the new list is C, A, and B is
                        // dropped.
                        foreach (var f in homeFunc.Children)
                        {
                            if (string.Equals(child.Code, f.Code))
                            {
                                if (NativePathCollection.TryGetValue(child.Code, out var path))
                                {
                                    // A code with no entry in NativePathCollection keeps the null
                                    // Path given by the constructor.
                                    f.Path = path;
                                }

                                newVms.Add(f);
                            }
                        }
                    }

                    homeFunc.Children = newVms;
                    // A fixed "More" entry always closes the filtered group, its Path naming
                    // MoreFunctionsPage.
                    homeFunc.Children.Add(new HomeFunction("More", "更多") { Path = nameof(MoreFunctionsPage) });
                }
            }

            return functions;
        }

        /// <summary>
        /// 打开登录页
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        private Task OpenLoginPage(string empty, string callback)
        {
            // Both parameters are ignored; the method only logs out.
            AuthorizationServices.Logout();
            return Task.CompletedTask;
        }

        /// <summary>
        /// 更多快捷工作台
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        private async void MoreFunctionsPage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                // The delegate given to FeatureSetPage re-runs FetchHomeFunctions with the same
                // param and callback, so the web page receives a fresh menu through the original
                // callback.
                await NavigationHelper.PushPageAsync<FeatureSetPage>(new FeatureSetPage(r =>
                {
                    FetchHomeFunctions(param, callback);
                    return Task.CompletedTask;
                }));
            }
        }

        /// <summary>
        /// 打开新版创建提单页面
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenCreateBillPage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await CreatOrderAsync();
            }
        }

        private async Task CreatOrderAsync()
        {
            // titles and options are parallel lists: index i of the sheet's titles runs the action
            // at index i of options, so they must be added together.
            var titles = new List<string>();
            var options = new List<Action>();
            if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.CpCreate))
            {
                titles.Add("创建消费品提单");
                options.Add(ConsumerGoodsOrder);
            }

            if (FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.FbCreate))
            {
                titles.Add("创建餐饮提单");
                options.Add(FoodAndBeverageOrder);
            }


            var page = new CommonBottomSheetPage(null, titles, position =>
            {
                // The bottom sheet passes the tapped position, which indexes straight into
                // options.
                options[position]?.Invoke();
            }, selectedIndex: -1);

            // The chooser appears only with two or more permitted order types; exactly one runs
            // immediately and none shows a toast, so the sheet built above is simply unused in
            // those cases.
            if (options.Count > 1)
            {
                await NavigationHelper.PushPopupAsync(page);
            }
            else if (options.Count > 0)
            {
                options[0].Invoke();
            }
            else
            {
                DialogService?.Toast("当前角色没有下单权限，请联系管理员设置", position: ToastPosition.Bottom);
            }
        }

        /// <summary>
        /// Opens the order confirmation page for the consumer-goods business line, created through
        /// a factory delegate.
        /// </summary>
        private static async void ConsumerGoodsOrder()
        {
            await NavigationHelper.PushPageAsync<SubmitConfirmPage>(() => SubmitConfirmPage.New(false, BusinessLineEnum.Cp));
        }

        /// <summary>
        /// Same as ConsumerGoodsOrder but for the food-and-beverage business line.
        /// </summary>
        private static async void FoodAndBeverageOrder()
        {
            await NavigationHelper.PushPageAsync<SubmitConfirmPage>(() => SubmitConfirmPage.New(false, BusinessLineEnum.Fb));
        }

        /// <summary>
        /// 打开新的拜访查询页面页面
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenVisitListPage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await NavigationHelper.PushPageAsync<AllCustomerVisitActivePage>(new AllCustomerVisitActivePage());
            }
        }

        /// <summary>
        /// 业绩看板
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenAchementBoradPage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await NavigationHelper.PushPageAsync<AchivementBoardPage>(new AchivementBoardPage());
            }
        }

        /// <summary>
        /// 客户达成情况
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenTerminalCustomerAchievedPage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await NavigationHelper.PushPageAsync<CustomerTerminalAchievedPage>(new CustomerTerminalAchievedPage());
            }
        }

        /// <summary>
        /// 打开页面封储H5页面
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenZalnotixPage(string param, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            await NavigationHelper.PushPageAsync<ZalnotixWebPage>(new ZalnotixWebPage(WebControlType.Home));
        }

        /// <summary>
        /// 分销商销量
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenSubsidiarySaleVolumePage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await NavigationHelper.PushPageAsync<SubsidiarySaleStoreAchievedPage>(new SubsidiarySaleStoreAchievedPage());
            }
        }

        /// <summary>
        /// 打开应收查询页面
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenReceivablePage(string param, string callback)
        {
            if (await CheckLoginAsync())
            {
                await NavigationHelper.PushPageAsync<QueryReceivablePage>(new QueryReceivablePage());
            }
        }

        /// <summary>
        /// 打开工资条页面
        /// </summary>
        /// <param name="paramStr"></param>
        /// <param name="callback"></param>
        public async void OpenSalaryPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            // Any exception from deserializing is swallowed so that it falls into the null check
            // below together with a null result.
            OpenSalaryParam param = null;
            try
            {
                param = JsonConvert.DeserializeObject<OpenSalaryParam>(paramStr);
            }
            catch
            {
                // 啥都不做
            }

            if (param == null)
            {
                DialogService?.Toast("输入参数错误。");
                return;
            }

            // Without password verification, the detail page opens only when OpenDetailPage is
            // set, and the callback script runs either way.
            if (!param.IsNeedVerifyPassword) // 不用设置薪资密码，直接打开薪资详情页
            {
                if (param.OpenDetailPage)
                {
                    // OpenSalaryPageInner is async void, so the callback script below runs without
                    // waiting for the push to finish.
                    OpenSalaryPageInner();
                }

                if (!string.IsNullOrEmpty(callback))
                {
                    // Here the callback string is run as script exactly as given, without
                    // arguments appended.
                    await LoadJsAsync(callback);
                }

                return;
            }

            if (param.IsHadPassword) // 已经设置密码，需要先验证密码
            {
                // The delegate runs the same open-and-callback steps once the password page
                // invokes it.
                await NavigationHelper.PushPopupAsync<VerifySalaryPasswordPage>(new VerifySalaryPasswordPage(async () =>
                {
                    if (param.OpenDetailPage)
                    {
                        OpenSalaryPageInner();
                    }

                    if (!string.IsNullOrEmpty(callback))
                    {
                        await LoadJsAsync(callback);
                    }
                }));
            }
            else  // 没有设置密码，需要先设置密码
            {
                // With no salary password yet, the setting popup receives the same
                // open-and-callback delegate.
                await NavigationHelper.PushPopupAsync<SettingSalaryPasswordPage>(new SettingSalaryPasswordPage(async () =>
                {
                    if (param.OpenDetailPage)
                    {
                        OpenSalaryPageInner();
                    }

                    if (!string.IsNullOrEmpty(callback))
                    {
                        await LoadJsAsync(callback);
                    }
                }));
            }
        }

        /// <summary>
        /// 打开应收二维码页面
        /// </summary>
        /// <param name="paramStr"></param>
        /// <param name="callback"></param>
        public async void OpenReceivableCodePage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<AllQRCodeReceivedPage>(new AllQRCodeReceivedPage());
        }

        /// <summary>
        /// 打开我的积分明细页面
        /// </summary>
        /// <param name="paramStr"></param>
        /// <param name="callback"></param>
        public async void OpenIntegralDetailPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<IntegralDetailPage>(new IntegralDetailPage());
        }

        /// <summary>
        /// 打开积分商城
        /// </summary>
        /// <param name="paramStr"></param>
        /// <param name="callback"></param>
        public async void OpenIntegralMallPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<IntegralMallPage>(new IntegralMallPage());
        }
        /// <summary>
        /// 打开积分规则页面
        /// </summary>
        /// <param name="paramStr"></param>
        /// <param name="callback"></param>
        public async void OpenIntegralRulePage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<IntegralRulePage>(new IntegralRulePage());
        }

        /// <summary>
        /// Shared by every branch of OpenSalaryPage; it is fire-and-forget, so callers cannot await
        /// the push.
        /// </summary>
        private async void OpenSalaryPageInner()
        {
            await NavigationHelper.PushPageAsync<SalaryDetailPage>(new SalaryDetailPage());
        }


        /// <summary>
        /// 打开打卡页面
        /// </summary>
        public async void OpenPhontChuckPage()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<PhotoInspectionListPage>(new PhotoInspectionListPage());
        }

        /// <summary>
        /// 打开陈列促销页面
        /// </summary>
        public async void OpenPromotionPage()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            // The company id picks the page: values above 1 open ActivityListPage, while 1, 0 or
            // negatives open ActivityFilterPage.
            if (CurrentUserCompanyId > 1)
            {
                await NavigationHelper.PushPageAsync<ActivityListPage>(() => { return new ActivityListPage(); });
            }
            else
            {
                await NavigationHelper.PushPageAsync<ActivityFilterPage>(() => { return new ActivityFilterPage(); });
            }
        }

        /// <summary>
        /// 信息采集
        /// </summary>
        public async void OpenInfoGatherPage()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<QuestionnaireListPage>(new QuestionnaireListPage(1));
        }

        /// <summary>
        /// 调拨单
        /// </summary>
        public async void OpenAppVansaleStockTransfer()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<StockTransferListPage>(() => { return new StockTransferListPage(); });
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        public async void OpenProductStockListPage()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<ProductStockListPage>(() => { return new ProductStockListPage(); });
        }

        /// <summary>
        /// 改价审批
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public async void OpenPriceApprovalPage(string param, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            await NavigationHelper.PushPageAsync(() =>
            {
                return new PriceAuditListPage(() =>
                {
                    // string.Format renders the null argument as an empty string, so callback
                    // "done" becomes done(), a call with no arguments.
                    LoadJsAsync(string.Format("{0}({1})", callback, null));
                });
            });
        }

        /// <summary>
        /// 拜访计划
        /// </summary>
        public async void OpenVisitPlanPage(string param, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            await NavigationHelper.PushPageAsync<VisitPlanListPage>(new VisitPlanListPage());
        }

        /// <summary>
        /// APP员工销量
        /// </summary>
        public async void OpenAppEmpSales(string param, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }

            await NavigationHelper.PushPageAsync(() =>
            {
                // The raw param string goes to SalesVolumeWebPage unparsed.
                return new SalesVolumeWebPage(param);
            });
        }

        /// <summary>
        /// APP经营分析
        /// </summary>
        public async void OpenAppAnalysis(string param, string callback)
        {
            // Pushes straight away, with no call to CheckLoginAsync.
            await NavigationHelper.PushPageAsync(() => new BusinessAnalysisWebPage());
        }

        /// <summary>
        /// APP经营分析
        /// </summary>
        public async void OpenManagementAnalysis(string param, string callback)
        {
            // Pushes straight away, with no call to CheckLoginAsync.
            await NavigationHelper.PushPageAsync(() => new ManagementAnalysisPage());
        }

        /// <summary>
        /// APP分布地图
        /// </summary>
        public async void OpenDistributionMap(string param, string callback)
        {
            // Pushes straight away with the distribution-map address, with no call to
            // CheckLoginAsync.
            await NavigationHelper
                .PushPageAsync(() => new DistributionWebPage(ApiConstants.DistributionMap));
        }
        /// <summary>
        /// Takes no parameters, unlike the bridge methods with a param and a callback.
        /// </summary>
        public async void OpenAppCateringFuture()
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            // WebUtility.UrlEncode turns the space into "+", so token "abc" yields
            // token=Bearer+abc; each pair becomes key=value and Splice is given "&" as the
            // separator.
            var queries = new Dictionary<string, string>
                {
                    ["token"] = WebUtility.UrlEncode($"Bearer {PreferenceService.Token}")
                }
                .Select(t => t.Key + "=" + t.Value)
                .Splice("&");

            // The query is appended after "?" to the catering address, and the URL goes to a
            // WebContentPage titled with the fixed caption.
            var url = ApiConstants.AppCateringFuture + "?" + queries;
            await NavigationHelper.PushPageAsync(() => new WebContentPage(url, "餐赢未来", null, null, null, true));
        }

        /// <summary>
        /// 终端评分列表
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public void OpenCustomerReview(string param, string callback)
        {
            // The push task is neither awaited nor preceded by a login check.
            NavigationHelper.PushPageAsync<CustomerReviewListPage>(new CustomerReviewListPage());
        }

        /// <summary>
        /// 检查登录。如果没有登录，弹出登录页
        /// </summary>
        /// <returns>true-已登录，false-未登录</returns>
        public async Task<bool> CheckLoginAsync()
        {
            if (!AuthorizationServices.HadToken)
            {
                // When no token is held, the login page is pushed and false returned, so the
                // caller stops; this method does not resume the caller's action after a later
                // login.
                await NavigationHelper.PushPageAsync<LoginPage>(new LoginPage(), true, false, null, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 调用有返回值的JS方法
        /// </summary>
        /// <param name="jsString"></param>
        /// <returns></returns>
        public Task LoadJsAsync(string jsString)
        {
            // Both an unset JsAction and a null task from it produce null here, not a completed
            // task.
            var task = JsAction?.Invoke(jsString);
            if (task == null)
            {
                return null;
            }

            // Otherwise the script task is passed through IgnoreExceptionAsync before being
            // returned.
            return task.IgnoreExceptionAsync();
        }

        /// <summary>
        /// paramStr has to be JSON for SeDoDateParam; the callback is unused and there is no login
        /// check.
        /// </summary>
        public async void JumpToSeDoBill(string paramStr, string callback)
        {
            // The home tab switches to the orders tab (2) first, and then the search request is
            // sent, so the target view receives the search after it becomes current.
            var seDoListRequest = JsonConvert.DeserializeObject<SeDoDateParam>(paramStr);
            EventBus.Current.SendTabChanged(this, 2);
            EventBus.Current.SendSeDoViewSearch(this, seDoListRequest);
        }
        public async void JumpToSeckillPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<TimeLimitKillPage>(new TimeLimitKillPage());
        }
        /// <summary>
        /// Opens SpecialPriceAndGiftPage with 0; JumpToFullGiftPage opens the same page type with
        /// 1.
        /// </summary>
        public async void JumpToSpecialPricePage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<SpecialPriceAndGiftPage>(new SpecialPriceAndGiftPage(0));
        }
        /// <summary>
        /// Same page type as JumpToSpecialPricePage, but constructed with 1 instead of 0.
        /// </summary>
        public async void JumpToFullGiftPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            await NavigationHelper.PushPageAsync<SpecialPriceAndGiftPage>(new SpecialPriceAndGiftPage(1));
        }

        #region 数据报表跳转
        public async void JumpToCheckAttendancePage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            // The delegate given to the attendance page runs the callback string as script
            // unchanged, and its task is not awaited.
            await NavigationHelper.PushPageAsync<CheckAttendancePage>(new CheckAttendancePage(() =>
            {
                LoadJsAsync(callback);
            }));
        }

        public async void JumpToCheckAttendanceSuccessPage(string paramStr, string callback)
        {
            if (!await CheckLoginAsync())
            {
                return;
            }
            // The success page is given two empty strings and a null.
            await NavigationHelper.PushPageAsync<SignInSuccessPage>(new SignInSuccessPage("", "", null));
        }

        #endregion

        /// <summary>
        /// With no arguments the coupon list opens; otherwise the arguments describe one coupon to
        /// issue.
        /// </summary>
        public async void OpenCoupon(Dictionary<string, string> args)
        {
            try
            {
                // A null or empty dictionary leads to the list page instead of the issue page.
                if (args == null || args.Count == 0)
                {
                    await NavigationHelper.PushPageAsync(() => new CouponListPage());
                    return;
                }

                // Missing keys fall back to the given defaults: an empty id and type "Normal".
                var id = args.TryGetValue("id", string.Empty);
                var type = args.TryGetValue("type", "Normal");

                // A missing or non-numeric id makes long.Parse throw, which the catch tracks, and
                // no page opens.
                var value = long.Parse(id);
                // The type chooses the limit key: "Share" reads amountLimit and "Normal" reads
                // quantityLimit, each defaulting to "0", while any other type gives a null
                // maximum.
                var maximum = type switch
                {
                    "Share" => (decimal?)decimal.Parse(args.TryGetValue("amountLimit", "0")),
                    "Normal" => (decimal?)decimal.Parse(args.TryGetValue("quantityLimit", "0")),
                    _ => default
                };
                // For id "42", type "Share" and amountLimit "9.5", this opens CouponIssuePage with
                // 42, "Share" and 9.5.
                await NavigationHelper.PushPageAsync(() => new CouponIssuePage(value, type, maximum));
            }
            catch (Exception ex)
            {
                // Parse errors and navigation failures are tracked and swallowed, since an async
                // void method has no caller to catch them.
                ex.Track();
            }
        }
    }

}

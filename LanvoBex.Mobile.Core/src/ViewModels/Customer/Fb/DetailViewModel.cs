/*
 * View model behind an Fb customer detail web page. It holds the loaded customer detail and
 * today's sign-in record, and turns page actions into navigation: sign-in and sign-out, orders, QR
 * code, map, phone, editing and collection pages. LoadCommand drives loading by replacing the
 * cancellation source, starting a background sync (two SyncLite loads plus the sign-in lookup,
 * then a service detail request) and fetching the detail from the API; both paths write Customer.
 * Most actions read Customer or CustomerSignInfo, so they rely on a finished load. EventBus upload
 * events trigger page refreshes through EvaluateJavaScriptDelegate, and Dispose unsubscribes and
 * cancels pending loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.ShopQRCode;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Visit;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Helpers.Web;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Newtonsoft.Json;
using Refit;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Product.Web;
using LanvoBex.Mobile.Core.Views.Promotion;
using LanvoBex.Mobile.Core.Views.ShopQRCode;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Microsoft.AspNetCore.WebUtilities;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Product;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Core.Views.VisitActive;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Sedo;


namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    /// <summary>
    /// INaviSelector lets OpenMap pass this instance to the map service, which can then call
    /// SelectNavi to ask the user to pick a navigation app.
    /// </summary>
    public class DetailViewModel : WebContentViewModel, INaviSelector
    {
        /// <summary>
        /// Services are resolved from DependencyService once, when the instance is constructed, and
        /// shared by all of its methods.
        /// </summary>
        private readonly ICustomerService _customerService = DependencyService.Resolve<ICustomerService>();
        private readonly IVisitService _visitService = DependencyService.Resolve<IVisitService>();   
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        /// <summary>
        /// Must be set before LoadCommand runs. Every remote query, sync filter and page argument
        /// below is built from this id.
        /// </summary>
        internal long CustomerId { get; set; }
        /// <summary>
        /// Invoked after the edit page reports a change, before LoadCommand re-fetches the detail.
        /// </summary>
        internal Action ReloadWebView { get; set; }

        /// <summary>
        /// Replaced on each load. SyncLocalDataAsync reads the property again after its awaits, so
        /// a reload in the meantime hands the later steps the new token.
        /// </summary>
        private CancellationTokenSource CancellationTokenSource { get; set; }

        public DetailViewModel()
        {
            // The subscription keeps this instance reachable from the bus until Dispose removes
            // the handler.
            EventBus.Current.DataUploaded += OnDataUploaded;
        }


        /// <summary>
        /// The event carries a (type, data) tuple. Only the type string is used here, and any type
        /// not listed below is ignored.
        /// </summary>
        private void OnDataUploaded(object sender, Xamarin.Forms.Internals.EventArg<Tuple<string, object>> args)
        {
            var (type, data) = args.Data;
            switch (type)
            {
                case "customer_fb_update":
                    EvaluateJavaScriptCommand.Execute("window:refreshCustomerDetail()");
                    break;
                // A visit upload refreshes sign-in state in two places: the page through its
                // script, and CustomerSignInfo through LoadSigninInfoCommand, which
                // GotoClientActive and GotoSampleFill check.
                case "visit":
                    EvaluateJavaScriptCommand.Execute("window:getTerminalSignInfo()");
                    LoadSigninInfoCommand.Execute(null);
                    break;
                case "sedo_order":
                    EvaluateJavaScriptCommand.Execute("window:refreshCustomerDetail()");
                    break;
            }
        }

        private ICommand _loadCommand;

        /// <summary>
        /// Created lazily on first access and then reused. Each run cancels and disposes the
        /// previous token source only if it has not already been cancelled, then creates a fresh
        /// one so earlier sync loads stop.
        /// </summary>
        internal ICommand LoadCommand => _loadCommand ?? (_loadCommand = new AsyncCommand(async () =>
        {
            if (CancellationTokenSource?.IsCancellationRequested == false)
            {
                CancellationTokenSource.Cancel();
                CancellationTokenSource.Dispose();
            }

            CancellationTokenSource = new CancellationTokenSource();

            try
            {
                // The background sync is discarded rather than awaited, so the API request below
                // runs at the same time. Whichever of the two assigns Customer last decides the
                // final value.
                _ = SyncLocalDataAsync();

                // The continuation reads task.Result. If the API call faults, that read throws
                // inside the continuation, the exception surfaces through the await, and the catch
                // below tracks it.
                var detail = await RequestApiManager.Current.GetApiClient<ICustomerApi>().GetCustomerDetail(CustomerId).ContinueWith(task => task.Result.HandleResponse());

                Customer = detail;
            }
            catch (Exception e)
            {
                e.Track();
            }
        }));

        /// <summary>
        /// Runs the two remote syncs and the sign-in lookup concurrently, and only after all three
        /// complete asks the customer service for the detail with false as its second argument.
        /// </summary>
        private async Task SyncLocalDataAsync()
        {
            await Task.WhenAll(LoadRemoteDataAsync(CancellationTokenSource.Token), LoadSaleStandardRemoteDataAsync(CancellationTokenSource.Token), LoadSigninInfoAsync());

            Customer = await _customerService.RequestCustomerDetail(CustomerId, false, CancellationTokenSource.Token);
        }

        private ICommand _loadSigninInfoCommand;

        /// <summary>
        /// Kept as a command so the upload handler can trigger a refresh without awaiting it.
        /// </summary>
        private ICommand LoadSigninInfoCommand => _loadSigninInfoCommand ?? (_loadSigninInfoCommand = new AsyncCommand(LoadSigninInfoAsync));

        private ICommand _evaluateJavaScriptCommand;

        /// <summary>
        /// Does nothing until the page has supplied EvaluateJavaScriptDelegate, so upload events
        /// that arrive earlier are dropped.
        /// </summary>
        private ICommand EvaluateJavaScriptCommand => _evaluateJavaScriptCommand ?? (_evaluateJavaScriptCommand = new AsyncCommand<string>(async acript =>
        {
            if (EvaluateJavaScriptDelegate == null)
            {
                return;
            }

            await EvaluateJavaScriptDelegate.Invoke(acript);
        }));

        /// <summary>Runs a script in the page's web view (set by the page).</summary>
        internal Func<string, Task> EvaluateJavaScriptDelegate { get; set; }

        /// <summary>
        /// Null until a load completes. Several actions below dereference it without a null check,
        /// while others guard with ?. or an explicit return.
        /// </summary>
        private CustomerDetailDto Customer { get; set; }

        /// <summary>
        /// Today's last visit record for this customer. A null value or IsSignOutAlready == true
        /// both count as not signed in.
        /// </summary>
        private SignInQueryRetDto CustomerSignInfo { get; set; }

        /// <summary>
        /// Downloads the Fb customer detail and the orders for this one customer. The two sync
        /// managers are combined with ToParallel, so they run side by side.
        /// </summary>
        private async Task LoadRemoteDataAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                var queryDto = new DataTransferQueryDto
                {
                    CustomerIds = new List<long> { CustomerId }
                };

                // The verification predicate is false for ids from 1900000000 up to but not
                // including 2000000000. For example, 1950000000 fails the check, while 1899999999
                // and 2000000000 pass. Authentication failures are swallowed silently, and any
                // other error is tracked.
                await SyncLite.Instance
                    .Load()
                    .BeforeProcessor(new VerificationProcessor(() => CustomerId < 1900000000 || CustomerId >= 2000000000))
                    .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.FbDetail, CustomerId))
                    .ZipManager(new MultiSyncManager.Builder().AddSyncManager(new SyncDownFbCustomerDetailManager(queryDto))
                        .AddSyncManager(new SyncOrderManager(queryDto))
                        .ToParallel())
                    .LoadAsync(cancellationToken);
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
                // ignored
            }
            catch (Exception error)
            {
                error.Track();
            }
        }

        /// <summary>
        /// Skipped entirely unless the user holds the information-collection function right. Errors
        /// raised during loading are tracked through DoOnError, and any exception that still
        /// escapes is tracked by the catch.
        /// </summary>
        private async Task LoadSaleStandardRemoteDataAsync(CancellationToken cancellationToken = default)
        {
            if (!FunctionalAuthHelper.Instance.FindAuth(global::LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.Terminal.Info.Function.InfoCollection))
            {
                return;
            }

            try
            {
                await SyncLite.Instance
                    .Load()
                    .ZipManager(new SyncDownSaleStandardManager(new DataTransferQueryDto
                    {
                        CustomerIds = new List<long> { CustomerId }
                    }))
                    .DoOnError(error =>
                    {
                        error.Track();
                    })
                    .LoadAsync(cancellationToken);
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        private async Task LoadSigninInfoAsync()
        {
            // Reads today's last visit for this customer only, because the id is passed in.
            // GotoSignIn makes the same call without an id.
            CustomerSignInfo = await GetLastVisitInfoAsync(CustomerId);
        }

        /// <summary>
        /// Throws when CustId is missing or not positive. The visit lookup passes no customer id,
        /// so it finds the employee's last visit today at any customer, and an open visit anywhere
        /// blocks a new sign-in.
        /// </summary>
        public async Task GotoSignIn(IDictionary<string, string> args)
        {
            var customerId = GetArgument<long>(args, "CustId");
            if (customerId <= 0)
            {
                throw new CaltaRo1Exception("参数错误");
            }

            var lastVisitInfo = await GetLastVisitInfoAsync();
            if (lastVisitInfo != null && !lastVisitInfo.IsSignOutAlready)
            {
                // Both branches toast and return. The first names the other customer that is still
                // signed in, and the second covers an open visit at this same customer.
                if(lastVisitInfo.CustId != customerId)
                {
                    DialogService.Toast($"还未对客户{lastVisitInfo.CustName}签退，请先签退", ToastPosition.Bottom);
                    return;
                }
                else if(lastVisitInfo.CustId == customerId)
                {
                    DialogService.Toast($"还未对当前客户签退，请先签退", ToastPosition.Bottom);
                    return;
                }
            }

            // The callback given to SignInPage records this customer as the last signed-in
            // customer with CustomerSignService.
            await NavigationHelper.PushPageAsync(new SignInPage(Customer, BusinessCustomerType.Primary,
                () =>
            {
                CustomerSignService.Instance.SetLastSignInCustomer(customerId);
            }));
        }

        /// <summary>
        /// Unlike GotoSignIn, this lookup is limited to the requested customer, so an open visit at
        /// another customer does not allow signing out here.
        /// </summary>
        public async Task GotoSignOut(IDictionary<string, string> args)
        {
            var customerId = GetArgument<long>(args, "CustId");
            if (customerId <= 0)
            {
                throw new CaltaRo1Exception("参数错误");
            }

            var lastVisitInfo = await GetLastVisitInfoAsync(customerId);
            if (lastVisitInfo == null || lastVisitInfo.IsSignOutAlready)
            {
                DialogService.Toast($"未签到，请先签到", ToastPosition.Bottom);
                return;
            }

            // The page gets the visit's sign-in time, or the current time when none was recorded,
            // together with the visit id used for the sign-out.
            await NavigationHelper.PushPageAsync(new SignOutPage(Customer, lastVisitInfo.SignInTime ?? DateTime.Now, lastVisitInfo.Id));
        }
        

        /// <summary>
        /// Builds the sedo order settings from the loaded customer. If Customer is still null, the
        /// property reads throw into the catch, which shows a toast and rethrows the error to the
        /// caller.
        /// </summary>
        public async Task<BillConfig> GeneralSedoConfig()
        {
            try
            {
                // If CustomerCredit is null, the whole ?. chain yields null and Ensure is never
                // called. Otherwise Ensure receives a non-empty check together with SellNow.
                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.Sedo,
                    CustomerId = CustomerId,
                    ChannelTypeId = Customer.CustChannelTypeId,
                    Name = Customer.Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    BillTypeSubName = "正常销售",
                    DistributorId = Customer.DistributorId,
                    CompanyId = Customer.CompanyId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    SaleType = Customer.CustomerCredit?.SaleType.Ensure(v => !string.IsNullOrEmpty(v),
                        SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = Customer.CompBranchId,
                    BranchId = Customer.CompBranchId,
                    BranchName = Customer.CompBranchInfo?.Name,
                    CustContact = Customer.CustContact,
                    IsSubsidiaryCustomer = false,
                    EmpId = Customer.GetPlaceBillEmpId(),
                    BusinessLine = global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb,
                    BussinessLineId = (long)global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb
                };

                // The display name of the sale type is looked up from its code after the object is
                // built.
                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

                // The first contact whose address type is not Shipping supplies the contact
                // details. Without such a contact, only the address comes from AddressInfo, and
                // ContactId, Contact and PhoneNumber keep their defaults.
                var contact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Shipping);
                if (contact != null)
                {
                    config.ContactId = contact.Id;
                    config.Contact = contact.CustContactor;
                    config.PhoneNumber = contact.ContactTel;
                    config.Address = contact.Address;
                }
                else
                {
                    config.Address = Customer.AddressInfo?.Address;
                }

                // A distributor user may be switched to their default branch. This needs three
                // things: customer sharing enabled for the user's company, a positive
                // DefaultBranchId, and a DefaultBranchId that differs from the customer's branch.
                if (IsDistributorUser)
                {
                    var sharing = await CheckCustomerSharingAsync(CurrentUserCompanyId);
                    if (sharing && PreferenceService.DefaultBranchId > 0 && PreferenceService.DefaultBranchId != Customer.CompBranchId)
                    {
                        // Looks up the single default branch, keeping only valid ones, with page 1
                        // and size 30 (see LookupBranchAsync).
                        var branches = await LookupBranchAsync(new BranchQueryDto
                        {
                            Ids = new List<long> { PreferenceService.DefaultBranchId },
                            IsValid = true
                        }, size: 30);

                        // When the branch is found, its id overwrites both BranchId and
                        // CompanyBranchId, and its distributor replaces the customer's
                        // DistributorId. When it is not found, the customer's own branch stays.
                        if (branches?.Count > 0)
                        {
                            config.BranchId = config.CompanyBranchId = branches[0].Id;
                            config.BranchName = branches[0].Name;
                            config.DistributorId = branches[0].DistributorId;
                        }
                    }
                }

                return config;
            }
            catch (Exception e)
            {
                DialogService.Toast(e.GetPromptMessage());
                throw;
            }
        }

        /// <summary>
        /// Any failure, including the one GeneralSedoConfig rethrows after its toast, is caught
        /// here and ignored, so the caller sees the call complete normally.
        /// </summary>
        public async Task CreateSedo(IDictionary<string, string> args)
        {
            try
            {
                var config = await GeneralSedoConfig();

                await NavigationHelper.PushPageAsync(LanvoBex.Mobile.Core.Views.Sales.SubmitConfirmPage.WithConfig(true, config, false));
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// If a GracePredict draft already exists for this customer, business line, channel and
        /// distributor, the user goes to the confirm page. Otherwise the AI order web page opens.
        /// Errors from GeneralSedoConfig propagate to the caller after its toast.
        /// </summary>
        [JsInterface(null)]
        public async Task AIOrder()
        {
            var config = await GeneralSedoConfig();

            if (await StoreRoom.Default.GetService<SedoOrderAppService>().IsDraftExistsAsync(new BillDraftQueryDto
            {
                CustId = config.CustomerId,
                BussLineId = config.BussinessLineId,
                ChannelTypeId = config.ChannelTypeId,
                DistributionId = config.DistributorId,
                SourceType = SourceSysTypeEnum.GracePredict
            }))
            {
                // Both pushes are started with FireAndForget and not awaited, so the method
                // returns before navigation finishes.
                NavigationHelper.PushPageAsync(LanvoBex.Mobile.Core.Views.Sales.SubmitConfirmPage.WithConfig(true, config, false)).FireAndForget();
                return;
            }

            NavigationHelper.PushPageAsync(new AIOrderWebPage(config, OrderItemType.Sedo, true))
                .FireAndForget();
        }

        /// <summary>
        /// Builds the same settings as GeneralSedoConfig, but with OrderType Sales and without the
        /// distributor branch switch, then opens the purchase confirm page. Failures are tracked
        /// and shown to no one.
        /// </summary>
        public async Task CreateSale(IDictionary<string, string> args)
        {
            try
            {
                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.Sales,
                    CustomerId = CustomerId,
                    DistributorId = Customer.DistributorId,
                    ChannelTypeId = Customer.CustChannelTypeId,
                    Name = Customer.Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    BillTypeSubName = "正常销售",
                    CompanyId = Customer.CompanyId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    SaleType = Customer.CustomerCredit?.SaleType.Ensure(v => !string.IsNullOrEmpty(v),
                        SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = Customer.CompBranchId,
                    BranchId = Customer.CompBranchId,
                    BranchName = Customer.CompBranchInfo?.Name,
                    CustContact = Customer.CustContact,
                    IsSubsidiaryCustomer = false,
                    EmpId = Customer.GetPlaceBillEmpId(),
                    BusinessLine = global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb,
                    BussinessLineId = (long)global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb
                };

                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

                var contact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Shipping);
                if (contact != null)
                {
                    config.ContactId = contact.Id;
                    config.Contact = contact.CustContactor;
                    config.PhoneNumber = contact.ContactTel;
                    config.Address = contact.Address;
                }
                else
                {
                    config.Address = Customer.AddressInfo?.Address;
                }

                // The customer's own DistributorId is passed both inside config and as a separate
                // argument.
                await NavigationHelper.PushPageAsync(new LanvoBex.Mobile.Core.Views.Purchase.SubmitConfirmPage(true, config.CustomerId, config, Customer.DistributorId), false);
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// 跳转到订单列表
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public async Task GotoOrderList(IDictionary<string, string> args)
        {
            // Null-safe reads let the order list open before the detail has loaded, with 0 for the
            // missing ids and a null name.
            await NavigationHelper.PushPageAsync(new CustomerBillsPage(new CreatOrderConfig
            {
                CustomerId = CustomerId,
                DistributorId = Customer?.DistributorId ?? 0,
                CompanyId = Customer?.CompanyId ?? 0,
                CustomerName = Customer?.Name,
                CustomerType = BusinessCustomerType.Primary
            }));
        }

        /// <summary>
        /// A QR code is only shown when the customer has a price set. The check first uses
        /// IsPriceSetRelated on the loaded detail, and only if that fails falls back to the locally
        /// stored CustomerEntity.
        /// </summary>
        public async Task ShowQrCode(IDictionary<string, string> args)
        {
            if (!Customer.IsPriceSetRelated())
            {
                // If no local entity exists, detail is null, which also counts as having no price
                // set and shows the alert.
                var detail = await _localDataService.GetAsync<CustomerEntity>(Customer.Id);

                if (detail?.HasPriceSet != true)
                {
                    await NavigationHelper.PushPopupAsync(
                        new AlertMessagePage("提示", "当前客户无价格组信息，请联系管理员补充", true) { ShowCancelButton = false });
                    return;
                }
            }

            // Distributor employees present themselves as the salesman. Everyone else uses the
            // customer's first valid employee relation, which may be null.
            CustomerEmployeeRelDto employDto = new CustomerEmployeeRelDto();

            //首先判定是不是配送商员工身份，如果是，那么选式是配送商自己
            if (PreferenceService.IsDistributorEmployee)
            {
                employDto.EmpId = PreferenceService.EmployeeId;
                employDto.EmpName = PreferenceService.EmployeeName;
                employDto.EmpMobilePhone = PreferenceService.PhoneNumber;
            }

            else
            {
                employDto = Customer.CustomerEmployeesRel?.FirstOrDefault(t => t.IsValid);
            }

            var branch = await _localDataService.GetAsync<BranchEntity>(Customer.CompBranchId);

            List<QRCodeInfoItemViewModel> list = new List<QRCodeInfoItemViewModel>();
            // When employDto is null, the salesman id falls back to the current employee, the name
            // becomes empty, the phone stays null, and a missing local branch leaves BranchName
            // null.
            QRCodeInfoItemViewModel item = new QRCodeInfoItemViewModel
            {
                CustId = Customer.Id.ToString(),
                SalesManId = (employDto?.EmpId ?? PreferenceService.EmployeeId).ToString(),
                BranchName = branch?.Name,
                SalesManName = employDto?.EmpName ?? "",
                SalesManPhoneNum = employDto?.EmpMobilePhone
            };
            list.Add(item);

            var popPage = new ShopQRPopPage(list);
            await popPage.ShowAsync(true);
        }

        /// <summary>
        /// 跳转到信息采集
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public async Task GotoInformationCollection(IDictionary<string, string> args)
        {
            // The channel code comes from the local channel-type table. A missing row gives a null
            // code rather than an error.
            var channelTypeEntity =
                await _localDataService.GetAsync<CustomerChannelTypeEntity>(Customer.CustChannelTypeId);

            // SigninKey is null when the user has not signed in today, and the collection page
            // receives it unchanged.
            var condition = new InformationCollectionTransportArgs
            {
                TerminalCustomerId = CustomerId,
                IsGoldShop = false,
                SigninKey = CustomerSignInfo?.SignInKey,
                CustomerCode = Customer.Code,
                CustomerName = Customer.Name,
                ChannelTypeCode = channelTypeEntity?.Code,
                Address = Customer.GetCustomerAddressInfo(),
                BusinessLine = global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb
            };

            // Passes a factory rather than a page instance, so NavigationHelper decides when to
            // construct it.
            await NavigationHelper.PushPageAsync<CustScopeListPage>(() => new CustScopeListPage(condition, false));
        }
        
        /// <summary>
        /// Returns quietly when there is no address. Otherwise the map service call runs on a
        /// background thread with this instance acting as the navigation selector.
        /// </summary>
        public async Task OpenMap(IDictionary<string, string> args)
        {
            if (Customer?.AddressInfo == null)
            {
                return;
            }

            await Task.Run(() =>
            {
                MapService.SelectNavi(Customer.AddressInfo, this);
            });
        }
        
        /// <summary>
        /// Dials only when the customer's contact has a non-empty phone number, and does so on a
        /// background thread.
        /// </summary>
        public async Task CallPhoneNumber(IDictionary<string, string> args)
        {
            var phone = Customer?.GetCustomerContact()?.ContactTel;
            if (!string.IsNullOrEmpty(phone))
            {
                await Task.Run(() =>
                {
                    PhoneDialer.Open(phone);
                });
            }
        }
        
        /// <summary>
        /// Requires the edit-detail right and a loaded customer. Otherwise it returns without any
        /// message.
        /// </summary>
        public async Task GotoEditPage(IDictionary<string, string> args)
        {
            if (!FunctionalAuthHelper.Instance.FindAuth(global::LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.Terminal.Info.Function.EditDetail))
            {
                return;
            }

            if (Customer == null)
            {
                return;
            }

            // When the shipping contact lacks a full region name, it is fetched by RegionId and
            // written onto the contact object, so the edit page receives it filled in.
            var custContact = Customer.CustContact?.FirstOrDefault(t => t.AddrTypeId == CustContactType.Shipping);
            if (custContact != null && string.IsNullOrEmpty(custContact.FullRegionName))
            {
                try
                {
                    var result = await RequestApiManager.Current.GetApiClient<IBaseDataApi>().GetRegionAsync(custContact.RegionId);
                    var region = result.HandleResponse();
                    custContact.FullRegionName = region?.FullName;
                }
                catch
                {
                    // 获取区域信息失败不影响编辑页面进入
                }
            }

            var detailPage = new AddCustomerPage(Customer, CustomerId)
            {
                Title = Resource.AddCutomer_Info_Title
            };
            
            // After an edit, the web view is reloaded first, and then LoadCommand re-fetches the
            // detail and restarts the syncs.
            detailPage.CustomerChanged += (_, args) =>
            {
                ReloadWebView?.Invoke();
                LoadCommand.Execute(null);
            };
            
            await NavigationHelper.PushPageAsync(detailPage);
        }

        /// <summary>
        /// Opens a POI picker. The callback links the chosen POI to this customer and its
        /// StdCustId, closes the picker, shows a toast and asks the page to refresh its POI
        /// section.
        /// </summary>
        public async Task OpenAmapLink(IDictionary<string, string> args)
        {
            Func<AmapPoiAssociateDto, Task> nextAction = async dto =>
            {
                try
                {
                    var request = new FbRelateAMapReqDto
                    {
                        CustId = CustomerId,
                        StdCustId = Customer.StdCustId,
                        AmapPoiId = dto.AmapId
                    };

                    await _customerService.RelateFbToAmapPoiAsync(request);

                    await NavigationHelper.PopPageAsync();

                    // A non-blank UnAssReason selects the feedback message instead of the
                    // link-success message.
                    string toastTag = string.IsNullOrWhiteSpace(dto.UnAssReason) ? "关联成功！" : "反馈成功！";
                    UserDialogs.Instance.Toast(toastTag, ToastPosition.Bottom);

                    // The script call is neither awaited nor guarded beyond the null check, and
                    // any failure inside the block is tracked and shown as a toast.
                    EvaluateJavaScriptDelegate?.Invoke("window:refreshAmapPoi()");
                }
                catch (Exception e)
                {
                    e.Track();
                    DialogService.Toast(e.GetPromptMessage());
                }
            };

            // Errors maps status keys to checkers built from the POI customer. Status 3 supplies
            // only a message. Status 2 names the related branch and also sets GoOn to true.
            await NavigationHelper.PushPageAsync(() => new AmapPoiPickPage(nextAction, Customer.CompBranchId, true, true,
                    businessLine: global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb)
                {
                    Errors = new Dictionary<string, Func<AmapPoiCustomerDto, AmapStatusChecker>>()
                    {
                        ["branch_rel_status_3"] = (model) => new AmapStatusChecker()
                        {
                            Message = "该高德门店已与同户头下客户关联，请确认禁用重复客户后再进行操作。"
                        },
                        ["branch_rel_status_2"] = (model) => new AmapStatusChecker()
                        {
                            Message = $"该高德门店已与{model.BranchName}客户关联，继续关联该门店的标准代码将会被修改，请谨慎操作。",
                            GoOn = true
                        },
                    }
                }
            );
        }
        
        public async Task GotoFillinCompetionProduct(IDictionary<string, string> args)
        {
            await NavigationHelper.PushPageAsync(new CompetingProductListPage(
                Customer?.Name,
                Customer?.Id ?? 0,
                BusinessCustomerType.Primary));
        }
        
        /// <summary>
        /// Refuses with a toast unless CustomerSignInfo shows an open sign-in today. It then passes
        /// the visit's SignInKey on to the activity page.
        /// </summary>
        public async Task GotoClientActive(IDictionary<string, string> args)
        {
            if (CustomerSignInfo == null || CustomerSignInfo.IsSignOutAlready)
            {
                DialogService.Toast($"请先签到", ToastPosition.Bottom);
                return;
            }

            await NavigationHelper.PushPageAsync(new FillinTerminalActivePage(
                    CustomerId,
                    Customer?.Name,
                    MajorCustomerType.Fb,
                    ActiveChannelType.Terminal,
                    customerCode: Customer?.CustomerCode,
                    signinKey: CustomerSignInfo?.SignInKey),
                true);
        }

        public async Task GotoVisitCheck(IDictionary<string, string> args)
        {
            await NavigationHelper.PushPageAsync(
                new CKAVisitOrActionListPage(CustomerId, BusinessCustomerType.Primary),
                true);
        }
        
        /// <summary>
        /// Uses the same sign-in check as GotoClientActive. After that check, CustomerSignInfo is
        /// known to be non-null, so SignInKey is read directly.
        /// </summary>
        public async Task GotoSampleFill(IDictionary<string, string> args)
        {
            if (CustomerSignInfo == null || CustomerSignInfo.IsSignOutAlready)
            {
                DialogService.Toast($"请先签到", ToastPosition.Bottom);
                return;
            }

            await NavigationHelper.PushPageAsync(new SampleFillPage(
                    CustomerId,
                    Customer?.Name,
                    CustomerSignInfo.SignInKey,
                    BusinessCustomerType.Primary),
                true);
        }

        /// <summary>
        /// Builds the page lazily, and reads Customer.Name without a null check when the factory
        /// runs.
        /// </summary>
        public async Task GotoIssueCoupon(IDictionary<string, string> args)
        {
            await NavigationHelper.PushPageAsync(() =>
            {
                return new CouponListPage(CustomerId, Customer.Name);
            }, true);
        }

        /// <summary>
        /// Opens the statement web page by appending the query object, serialized as JSON with
        /// DateTimeFormatConverter, to the BillsStatement URL. Both bill dates are left null.
        /// </summary>
        public async Task GotoCustBill(IDictionary<string, string> args)
        {
            var condition = new QueryReceivableDto
            {
                Id = CustomerId,
                Name = Customer?.Name,
                ContactorName = Customer?.GetCustomerContact()?.CustContactor,
                ContactTel = Customer?.GetCustomerContact()?.ContactTel,
                EmpName = PreferenceService.EmployeeName,
                EmpId = PreferenceService.EmployeeId,
                Code = PreferenceService.EmployCode,
                EmpMobile = PreferenceService.PhoneNumber,

                BillStart = null,
                BillEnd = null
            };
            await NavigationHelper.PushPageAsync(new WebContentPage(
                new UrlWebViewSource {Url = $"{ApiConstants.BillsStatement}&Opt={JsonConvert.SerializeObject(condition, new DateTimeFormatConverter())}"},
                config: new Views.Config { ShowToolbar = false }));
        }

        /// <summary>
        /// The order id comes from the id argument, and a missing or non-positive value throws.
        /// </summary>
        public async Task GotoSedoDetail(IDictionary<string, string> args)
        {
            var sedoOirderId = GetArgument<long>(args, "id");
            if (sedoOirderId <= 0)
            {
                throw new CaltaRo1Exception("参数错误");
            }

            await NavigationHelper.PushPageAsync(new FbSedoDetailPage(sedoOirderId));
        }

        /// <summary>
        /// Queries remote visit records for the current employee on the Fb line within today's
        /// window. With a null or non-positive customerId the customer list stays empty, so the
        /// query covers every customer.
        /// </summary>
        private Task<SignInQueryRetDto> GetLastVisitInfoAsync(long? customerId = null)
        {
            // The window runs from today at 00:00:00 to today at 23:59:59, because one day is
            // added and one second removed. Both sign-in and sign-out times are bounded by it.
            var beginTime = DateTime.Today;
            var endTime = beginTime.AddDays(1).AddSeconds(-1);

            var queryDto = new MobileVisitSignInQueryDto
            {
                SignInTimeBegin = beginTime,
                SignInTimeTo = endTime,
                SignOutTimeBegin = beginTime,
                SignOutTimeTo = endTime,
                EmpIds = new List<long> { PreferenceService.EmployeeId },
                CustIds = new List<long>(1),
                BussLineId = (long)global::LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Fb,
                QueryMode = "remote"
            };

            // A null customerId makes the lifted comparison false, so the Value read below only
            // runs for a positive id.
            if (customerId > 0)
            {
                queryDto.CustIds.Add(customerId.Value);
            }

            return _visitService.GetLastVisitInfoAsync(queryDto);
        }
        
        /// <summary>
        /// Returns the index the user picks, or -1 in three cases: the token is already cancelled,
        /// the app list is null or empty (with a toast), or the token is cancelled later.
        /// </summary>
        public async Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = new CancellationToken())
        {
            var taskCompletionSource = new TaskCompletionSource<int>();

            if (cancellationToken.IsCancellationRequested)
            {
                taskCompletionSource.SetResult(-1);
            }
            else
            {
                if (naviList == null || naviList.Count <= 0)
                {
                    DialogService.Toast(Resource.MapsAppEmpty, ToastPosition.Bottom);
                    taskCompletionSource.SetResult(-1);
                }
                else
                {
                    // This await only covers opening the popup. The result arrives later, when the
                    // page calls back with the selected index.
                    await GotoSelectNaviPage(naviList, index =>
                    {
                        taskCompletionSource.TrySetResult(index);
                    });
                }

                // The cancellation callback is registered after the popup opens. TrySetResult
                // keeps whichever result comes first and ignores the other, as it does when the
                // result was already set for an empty list.
                cancellationToken.Register(() =>
                {
                    taskCompletionSource.TrySetResult(-1);
                });
            }

            return await taskCompletionSource.Task;
        }
        
        private async Task GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            var selectPage = new SelectNaviPage(naviList, selectCallback);
            await NavigationHelper.PushPopupAsync(selectPage);
        }

        /// <summary>
        /// Removes the event handler first, so no further uploads reach this instance. It then
        /// cancels and disposes a pending token source before the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            EventBus.Current.DataUploaded -= OnDataUploaded;
            if (CancellationTokenSource?.IsCancellationRequested == false)
            {
                CancellationTokenSource.Cancel();
                CancellationTokenSource.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resolved on first use through the Lazy field and cached from then on. BaseDataService
        /// below is resolved again on every access.
        /// </summary>
        private IAMapService MapService => _mapService.Value;

        private IBaseDataService BaseDataService => DependencyService.Resolve<IBaseDataService>();

        /// <summary>
        /// Whether the company shares customers between its distributors (system parameter
        /// IsEnableCustomerShare, on unless it is "0").
        /// </summary>
        private async Task<bool> CheckCustomerSharingAsync(long companyId)
        {
            var parameters = await BaseDataService.GetSystemParametersCustomerSharingAsync(new SysParamQueryCondition
            {
                CompanyId = companyId,
                KeyNames = new List<string> { "IsEnableCustomerShare" }
            });
            // Only the first returned parameter is read. A null or empty result counts as sharing
            // off, and any value other than "0" counts as on.
            return parameters?.Count > 0 && parameters[0].KeyValue != "0";
        }

        /// <summary>
        /// Always requests page 1, with the caller's size as the page size.
        /// </summary>
        private Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int size)
        {
            return BaseDataService.LookupBranchAsync(condition, 1, size);
        }

        private readonly Lazy<IAMapService>
            _mapService = new Lazy<IAMapService>(() => DependencyService.Resolve<IAMapService>());
    }
}

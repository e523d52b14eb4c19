/*
 * Shows a paged list of customers that can be linked to an AMap-sourced customer, identified by
 * AMapCustId. Loading page 1 first takes a one-shot device location, and every page is queried and
 * mapped with that location. StartRelateCommand confirms the choice, submits the link with the
 * coordinates in RelateLocationInfo, and opens the linked customer's detail page. It then trims
 * the navigation stack, broadcasts a MisControlRelationMessage and signals a customer-list sync.
 * Dispose releases the location client.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Core.Models.Customer.Cp;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.DataSync.Lite;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    /// <summary>
    /// 微商控关联客户列表
    /// </summary>
    public class MisControlRelateCustomerListViewModel : BaseListPagingViewModel<ListItemDto, MisControlRelateCustModel>
    {
        private ICustomerService _customerService;
        /// <summary>
        /// One-shot locator that skips address lookup. Dispose disposes it and sets it to null.
        /// </summary>
        private ALocation.LocationClient _lcaotionClient = new LocationClient()
        {
            Option = new LocationOption()
            {
                IsNeedAddress = false,
                IsLocationOnce = true
            }
        };
        /// <summary>
        /// Last successful fix. It is kept across pages and failed relocations, because the
        /// LocationInfo setter filters failures out.
        /// </summary>
        private AMapLocationInfo _locationInfo;

        public MisControlRelateCustomerListViewModel()
        {
            // Created directly rather than resolved, while the relate command also resolves an
            // ICustomerService through DependencyService for its first fetch.
            _customerService = new CustomerService();
        }

        /// <summary>
        /// 高德Id
        /// </summary>
        public long AMapCustId { get; set; }
        /// <summary>
        /// Supplies the address and coordinates sent with the link request; when it is null, those
        /// request fields are null.
        /// </summary>
        public AMapLocationInfo RelateLocationInfo { get; set; }
        public AMapLocationInfo LocationInfo
        {
            get { return _locationInfo; }
            // Null values and fixes whose ErrorCode is not Success are ignored. For example, if
            // page 1 located successfully and a later refresh fails, the earlier coordinates stay
            // in use.
            private set
            {
                if (value != null && value.ErrorCode == LocationErrorCode.Success)
                {
                    _locationInfo = value;
                }
            }
        }
        public string SearchText { get; set; }
        public override void OnPageCreated()
        {
            // Not awaited: loading page 1 starts in the background before the base handler runs.
            RefreshAsync();
            base.OnPageCreated();
        }

        public ICommand StartRelateCommand
        {
            get
            {
                // Each read of the property builds a new command instance.
                return new AsyncCommand<MisControlRelateCustModel>(async param =>
                {
                    // Declining returns before the loading indicator appears, so there is nothing
                    // to hide.
                    var res = await UserDialogs.Instance.ConfirmAsync("提示：是否确认关联客户" + param.CustomerName + "？", null, "是", "否");
                    if (!res)
                    {
                        return;
                    }

                    UserDialogs.Instance.ShowLoading("正在关联...");

                    try
                    {
                        // Fetches the chosen customer before submitting the link. This step is
                        // wrapped in IgnoreExceptionAsync.
                        await DependencyService.Get<ICustomerService>().FetchCustomersByIdAsync(new List<long> { param.CustomerId }).IgnoreExceptionAsync();
                        // Links the AMap customer (AMapCustId) to the chosen standard customer
                        // (StdCustId), sending the optional relate location.
                        await _customerService.SubmitRelateMisControlCustAsync(new MisControlRelateReqDto
                        {
                            AmapCustomerId = AMapCustId,
                            StdCustomerId = param.StdCustId,
                            Address = RelateLocationInfo?.Address,
                            Latitude = RelateLocationInfo?.Latitude,
                            Longitude = RelateLocationInfo?.Longitude,
                        });
                        // The indicator is hidden before the toast and navigation so it does not
                        // cover the detail page.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Toast("关联成功！");
                        // The detail page is pushed first and RemovePageToRoot is called after it.
                        // Reversing the order would remove pages before the new page exists.
                        await NavigationHelper.PushPageAsync(new ConsumerGoodsCustomerDetailPage(param.CustomerId, false, null, BusinessCustomerType.MisControlRelate, false, false));
                        NavigationHelper.RemovePageToRoot(int.MaxValue);
                        // Subscribers to MisControlRelationMsg receive both ids, so they can
                        // update any view showing the source or target customer.
                        MessagingCenter.Instance.Send<MisControlRelationMessage>(new MisControlRelationMessage
                        {
                            SrcMisControlCustId = AMapCustId,
                            TargetStdCustId = param.StdCustId
                        }, MessageContants.MisControlRelationMsg);

                        // The customer is fetched again after the link is submitted, and the
                        // CustomerList sync event is raised afterwards.
                        await _customerService.FetchCustomersByIdAsync(new List<long> { param.CustomerId }).IgnoreExceptionAsync();
                        SyncLite.Instance.SendEvent(new SyncCompletedArg(SyncType.CustomerList));
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the submit, the navigation or the messaging lands
                        // here. It hides the indicator and toasts the message from
                        // GetMessageForHttpException.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.Toast("关联失败：" + GetMessageForHttpException(ex));
                    }
                });
            }
        }

        private async Task StartLocateAsync()
        {
            // Uses the view model's RequestCancellationTokenSource token, not the token passed to
            // LoadDataAsync.
            var location = await _lcaotionClient.StartLocationAsync(RequestCancellationTokenSource.Token);
            LocationInfo = location;
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first. The null-conditional call lets a repeated Dispose skip
            // the client once it has been set to null.
            base.Dispose(disposing);

            _lcaotionClient?.Dispose();
            _lcaotionClient = null;
        }
        protected override async Task<List<ListItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Only the first page triggers a location. Later pages reuse LocationInfo, so all
            // pages of one refresh share the same coordinates.
            if (pageNumber == 1)
            {
                await StartLocateAsync();
            }

            // Without any successful fix, latitude and longitude are sent as 0. IsResetSelect is
            // true only for page 1, and the query is limited to channel type id 1 and to customers
            // not related to AMap.
            return await _customerService.QueryCpCustomerListAsync(new ListQueryCondition
            {
                Latitude = LocationInfo?.Latitude ?? 0,
                Longitude = LocationInfo?.Longitude ?? 0,
                CodeOrName = SearchText,
                PageSize = PageSize,
                PageNum = pageNumber,
                IsRelationAmap = false,
                IsResetSelect = pageNumber == 1,
                CustChannelTypeIds = new List<long>
                {
                    1
                }
            }, cancellationToken).ContinueWith(task =>
            {
                // If the query faulted, task.Result throws an AggregateException, which propagates
                // to the paging base.
                return task.Result.Items;
            }, cancellationToken);
        }
        protected override Func<List<ListItemDto>, Task<List<MisControlRelateCustModel>>> Convertor
        {
            get
            {
                return items =>
                {
                    // Each row is mapped and then run against the current LocationInfo. A null
                    // page yields a null result list instead of an empty one.
                    var results = items?.Select(item => { return item.Map().Run(LocationInfo); })?.ToList();
                    return Task.FromResult(results);
                };
            }
        }
    }

    /// <summary>
    /// Bindable shop details: name, storefront photo URL, industry name, address and a visibility
    /// flag. Each setter goes through SetProperty.
    /// </summary>
    public class OutControlCustomerDataModel : NotificationObject
    {
        private string _shopName;
        private string _photoPathUrl;
        private string _shopTypeName;
        private string _shopAddress;
        private bool _isShow;

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName
        {
            get => _shopName;
            set => SetProperty(ref _shopName, value);
        }

        /// <summary>
        /// 门头照url
        /// </summary>
        public string PhotoPathUrl
        {
            get => _photoPathUrl;
            set => SetProperty(ref _photoPathUrl, value);
        }

        /// <summary>
        /// 行业名称
        /// </summary>
        public string ShopTypeName
        {
            get => _shopTypeName;
            set => SetProperty(ref _shopTypeName, value);
        }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string ShopAddress
        {
            get => _shopAddress;
            set => SetProperty(ref _shopAddress, value);
        }

        /// <summary>
        /// Visibility flag, raised through SetProperty like the other fields.
        /// </summary>
        public bool IsShow
        {
            get => _isShow;
            set => SetProperty(ref _isShow, value);
        }
    }
}

/*
 * Backs the detail screen for an uncontrolled store record. It loads the record and its photos,
 * tracks the device location, and lets the user call the store, navigate to it, save a visit
 * verification, link the record to an existing customer, or convert it to a controlled store. Init
 * must be called after construction. It stamps the customer id on both models, builds the photo
 * view model, and starts the detail load and an existence check side by side. GetDetailAsync
 * starts location tracking, fills Model and VisitModel, and opens IsSaveEnabled, which gates
 * saving, relating and converting. A relation message subscribed in OnPageCreated reloads the
 * detail, and OnPageDestroy removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Core.Models.Base;
using LanvoBex.Mobile.Core.Models.Customer.Cp;
using LanvoBex.Mobile.Core.Rx;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class MisControlDetailViewModel : ViewModelBase, INaviSelector
    {
        /// <summary>
        /// Model holds the store data and live location, and VisitModel holds the answers the user
        /// fills in. Init gives both the same customer id.
        /// </summary>
        public MisControlDetailModel Model { get; } = new MisControlDetailModel();
        public MisControlVisitModel VisitModel { get; } = new MisControlVisitModel();
        /// <summary>
        /// Set only in Init. Used again for photo DTOs and for detail reloads after a relation
        /// message.
        /// </summary>
        private long CustomerId { get; set; }

        private IAMapService _aMapService;
        private readonly ICustomerService _customerService;
        private bool _isSaveEnabled;

        /// <summary>
        /// Created in the constructor but not started until StartLocation subscribes to it. Dispose
        /// disposes it and sets it to null.
        /// </summary>
        private LocationClient _locationClient;

        /// <summary>
        /// Returns a delegate rather than the strings, so each call reads the current store name,
        /// employee name and a minute-precision clock time. Every photo therefore gets a fresh
        /// two-line watermark.
        /// </summary>
        public System.Func<string[]> PhotoWater
        {
            get
            {
                return () =>
                {

                    return new string[]
                    {
                        $"未控门店：{this.Model.CustName}",
                        $"{PreferenceService.EmployeeName} {DateTime.Now.ToString("yyyy.MM.dd HH:mm")}"
                    };
                };
            }
        }

        /// <summary>
        /// Lazy, so each picker popup is built on its first use and then reused for later picks on
        /// this screen.
        /// </summary>
        private Lazy<PickLovValuePopup> _pickStationPopup = new Lazy<PickLovValuePopup>();
        private Lazy<PickLovValuePopup> _pickPurchaseChannelPopup = new Lazy<PickLovValuePopup>();
        private EasyPhotoViewModel<MisControlCustomerPhotoDto> _easyPhotoViewModel;

        public MisControlDetailViewModel()
        {
            _aMapService = DependencyService.Resolve<IAMapService>();
            _customerService = GetService<ICustomerService>();
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsLocationOnce = false, //关闭单次定位模式
                    IsNeedAddress = true, //设置是否返回地址信息
                    Interval = TimeSpan.FromSeconds(10), //设置定位周期
                    UseCache = false  //设置是否使用缓存
                }
            };
        }

        public void Init(long customerId)
        {
            CustomerId = customerId;
            Model.CustId = customerId;
            VisitModel.CustId = customerId;
            // The first lambda turns a photo DTO into a new DTO tagged with this customer id and
            // the Missing photo type. The other two read the URL from an item and from a DTO.
            EasyPhotoViewModel = new EasyPhotoViewModel<MisControlCustomerPhotoDto>(
				dto => new MisControlCustomerPhotoDto
				{
					AmapCustId = this.CustomerId,
					PhotoKey = dto.PhotoKey,
					PhotoType = MisControlCustPhotoType.Missing,
					PhotoUrl = dto.PhotoUrl
				},
				item => item.PhotoUrl,
				dto => dto.PhotoUrl)
            {
                Location = false,
                Option = new PhotoOption
                {
                    PhotoSource = PhotoSource.UserSelect,
                    isShowLatitudeAndLongitude = true,
                    WaterContents = PhotoWater,
                    UploadEager = true
                }
            };

            // Both requests start at once. The combined task is not awaited, so Init returns
            // immediately and each method handles its own errors: the detail load shows a toast,
            // and the existence check only tracks the error.
            Task.WhenAll(GetDetailAsync(customerId), CheckExistsAsync(customerId));
        }

        /// <summary>
        /// Each call adds a new subscription to the location client. Results arrive through
        /// MainScheduler.Instance and overwrite Model.LocationInfo, and the error handler ignores
        /// failures.
        /// </summary>
        private void StartLocation()
        {
            //开始定位
            _locationClient.ToObservable()
                .SubscribeOn(Scheduler.Default)
                .ObserveOn(MainScheduler.Instance)
                .Subscribe(location =>
                {
                    Model.LocationInfo = location;
                }, e =>
                {

                });
        }

        private async Task GetDetailAsync(long customerId)
        {
            // Saving stays off while loading and is turned back on only when every step succeeds.
            // After a failure, the relate, convert and save paths guarded by IsSaveEnabled do
            // nothing.
            IsSaveEnabled = false;
            try
            {
                StartLocation();

                var detail =
                    await _customerService.GetMissingControlCustomerAsync(customerId,
                        RequestCancellationTokenSource.Token);
                Model.Apply(detail).Run();
                VisitModel.Apply(detail);
                // Both flags are computed from Model.Status, so they must be raised again after
                // Apply may have changed it.
                RaisePropertyChanged(nameof(IsRelateEnabled), nameof(IsConvertEnabled));
                // Clearing first makes a reload replace the photo list instead of adding to it.
                EasyPhotoViewModel.PhotoItems.Clear();
                if (detail.AmapCustomerPhotos != null)
                {
                    EasyPhotoViewModel.AddPhotoFromItem(detail.AmapCustomerPhotos);
                }

                IsSaveEnabled = true;
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// If the server reports the record as gone, the user is asked whether to clear it. "Yes"
        /// deletes the record, broadcasts MisControlCleared with the id and pops this page. "No"
        /// only closes the popup.
        /// </summary>
        private async Task CheckExistsAsync(long customerId)
        {
            try
            {
                if (await _customerService.CheckUncontrolledCustomerIsExistsAsync(customerId) == false)
                {
                    // Both background-tap and back-press dismissal are turned off, so the user
                    // must press one of the two buttons.
                    await NavigationHelper.PushPopupAsync(new AlertMessagePage("提示", "该未控客户已不存在，是否从列表清除？", true)
                    {
                        BackgroundAndBackPressToCancel = false,
                        CloseWhenBackgroundIsClicked = false,
                        CommitButtonText = "是",
                        CancelButtonText = "否",
                        CommitCallback = async () =>
                        {
                            await _customerService.CleanUncontrolledCustomerAsync(customerId);
                            MessagingCenter.Instance.Send(this, "MisControlCleared",
                                new MisControlClearedMessage(customerId));

                            await NavigationHelper.PopPageAsync();
                        },
                        CancelCallback = () => { NavigationHelper.PopPage(); }
                    });
                }
            }
            catch (Exception e)
            {
                // Errors here are only tracked. The screen stays usable without the check.
                e.Track();
            }
        }

        public EasyPhotoViewModel<MisControlCustomerPhotoDto> EasyPhotoViewModel
        {
            get => _easyPhotoViewModel;
            set => SetProperty(ref _easyPhotoViewModel, value);
        }

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set => SetProperty(ref _isSaveEnabled, value);
        }

        /// <summary>
        /// Needs both NotControl status and the link-customer function permission. Recomputed on
        /// every read.
        /// </summary>
        public bool IsRelateEnabled =>
            Model.Status == AMapCustomerStatus.NotControl &&
            FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.Customer.Goods.MisControlList.Info
                .Function.LinkCustomer);

        /// <summary>
        /// Same rule as IsRelateEnabled, but checks the convert-to-controlled permission.
        /// </summary>
        public bool IsConvertEnabled =>
            Model.Status == AMapCustomerStatus.NotControl &&
            FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.Customer.Goods.MisControlList.Info
                .Function.ConvertControled);

        /// <summary>
        /// Each read of these expression-bodied command properties builds a new command object.
        /// </summary>
        public ICommand CallPhoneCommand => new Command(() =>
        {
            if (string.IsNullOrEmpty(Model?.Phone))
            {
                DialogService.Toast("未找到门店联系方式");
                return;
            }

            PhoneDialer.Open(Model.Phone);
        });

        public ICommand NaviCommand => new Command(() =>
        {
            // A coordinate of zero or below counts as missing, so such a store gets the toast
            // instead of navigation.
            if (Model?.Latitude != null && Model?.Latitude > 0 &&
                Model?.Longitude != null && Model?.Longitude > 0)
            {
                // Passes this as the INaviSelector, so the app choice goes through SelectNavi at
                // the end of this class.
                _aMapService.SelectNavi(
                    new AddressInfo
                    {
                        Address = Model.Address,
                        Latitude = Model.Latitude.Value,
                        Longitude = Model.Longitude.Value
                    }, this);
                return;
            }

            DialogService.Toast("未找到门店位置信息");
        });

        public ICommand PickStationCommand => new AsyncCommand(async () =>
        {
            PickLovValueModel lovValue =
                await _pickStationPopup.Value.PickAsync("AmapCustomerPoiType", VisitModel.StationId);
            // A null result means the picker was dismissed, and the existing selection is kept.
            if (lovValue == null) return;

            VisitModel.StationId = lovValue.Code;
            VisitModel.StationName = lovValue.Name;
        });

        public ICommand PickChannelCommand => new AsyncCommand(async () =>
        {
            PickLovValueModel lovValue =
                await _pickPurchaseChannelPopup.Value.PickAsync("AmapCustomerPurchaseChannel",
                    VisitModel.PurchaseChannelId);
            if (lovValue == null) return;

            VisitModel.PurchaseChannelId = lovValue.Code;
            VisitModel.PurchaseChannelName = lovValue.Name;
        });

        public ICommand RelateCustomerCommand => new AsyncCommand(() =>
        {
            // Does nothing until a detail load has succeeded.
            if (IsSaveEnabled == false) return Task.CompletedTask;

            // Written as != true, so both false and null (fence state unknown) block the action
            // and show the out-of-fence popup.
            if (Model.IsLocationInFence != true)
            {
                return NavigationHelper.PushPopupAsync(new NotInShopFencePopup("检测到您当前位置不在此门店范围之内\n请前往门店后再进行关联已有客户"));
            }

            return NavigationHelper.PushPageAsync(new MisControlRelateCustomerListPage(Model.CustId,
                Model.LocationInfo));
        });

        public ICommand ConvertControlledCommand => new AsyncCommand(() =>
        {
            if (IsSaveEnabled == false) return Task.CompletedTask;

            if (Model.IsLocationInFence != true)
            {
                return NavigationHelper.PushPopupAsync(new NotInShopFencePopup("检测到您当前位置不在此门店范围之内\n请前往门店后再将其转为已控门店"));
            }

            // The startup popup is limited to a single channel code.
            var startupPage = new Views.Customer.Cp.StartupPage(new StartupArg()
            {
                RestrictChannel = new string[] { "17679" },
            });

            // Copies the store data into the startup result. An address goes in only when both
            // coordinates are positive, e.g. latitude 0 gives a null AddressInfo. Only photos
            // already uploaded (IsRemotePath) are passed on, with the local path used for both
            // path fields.
            void OnStartupCompleted(object sender, StartupCallbackArgs args)
            {
                args.CustName = Model.CustName;
                args.RegionFullName = Model.RegionFullName;
                args.RegionFullPath = Model.RegionFullPath;
                args.RegionId = Model.RegionId.GetValueOrDefault();
                var info = Model.Latitude > 0 && Model.Longitude > 0
                    ? new AddressInfo
                    {
                        Latitude = Model.Latitude.Value,
                        Longitude = Model.Longitude.Value,
                        Address = Model.Address
                    }
                    : null;
                args.AddressInfo = info;
                args.ConvertLocationInfo = Model.LocationInfo;

                args.Photos = EasyPhotoViewModel.PhotoItems
                .Where(item => item.IsRemotePath)
                .Select(item => new CommonPhotoDto
                {
                    PhotoKey = item.Remote?.PhotoKey,
                    PhotoPath = item.PhotoPath,
                    PhotoPathUrl = item.PhotoPath
                }).ToList();

                args.MisControlAMapCustId = Model.AMapCustId;

                // Both handlers are detached on either outcome, so a later event from the page
                // cannot run them again.
                startupPage.Cancelled -= OnStartupCancelled;
                startupPage.Completed -= OnStartupCompleted;

                // Closes the startup popup, then opens the edit page. After a save it opens the
                // new customer's detail page and removes the pages down to the root.
                NavigationHelper.PopPopupAsync();

                NavigationHelper.PushPageAsync(new Views.Customer.Cp.Edit(args, completeAction: async (id) =>
                {
                    await NavigationHelper.PushPageAsync(new ConsumerGoodsCustomerDetailPage(id, false));
                    NavigationHelper.RemovePageToRoot();
                }));
            }

            // Cancelling detaches both handlers and only closes the popup.
            void OnStartupCancelled(object sender, EventArgs args)
            {
                startupPage.Completed -= OnStartupCompleted;
                startupPage.Cancelled -= OnStartupCancelled;

                NavigationHelper.PopPopupAsync();
            }

            startupPage.Completed += OnStartupCompleted;
            startupPage.Cancelled += OnStartupCancelled;

            return NavigationHelper.PushPopupAsync(startupPage);
        });

        public ICommand SaveVerificationCommand => new AsyncCommand(SaveVerificationAsync);

        /// <summary>
        /// These toggles flip one VisitModel flag each, with no checks.
        /// </summary>
        public ICommand SwitchExistsCommand => new Command(() =>
        {
            VisitModel.IsExists = !VisitModel.IsExists;
        });

        public ICommand SwitchSaleGrainOilCommand => new Command(() =>
        {
            VisitModel.IsSaleGrainOil = !VisitModel.IsSaleGrainOil;
        });

        public ICommand SwitchSaleWelnotoProductsCommand => new Command(() =>
        {
            VisitModel.IsSaleWelnotoProducts = !VisitModel.IsSaleWelnotoProducts;
        });

        public override void OnPageCreated()
        {
            // Must be matched by the Unsubscribe in OnPageDestroy, or this view model keeps
            // receiving relation messages after its page is gone.
            MessagingCenter.Instance.Subscribe<MisControlRelationMessage>(this, nameof(MisControlRelationMessage),
                RelationCallback);
            base.OnPageCreated();
        }

        /// <summary>
        /// Reloads only when the message concerns this record, but always returns to the root page.
        /// </summary>
        private void RelationCallback(MisControlRelationMessage obj)
        {
            if (Model.CustId == obj.SrcMisControlCustId)
            {
                GetDetailAsync(CustomerId);
            }

            NavigationHelper.RemovePageToRoot();
        }

        public override void OnPageDestroy()
        {
            MessagingCenter.Instance.Unsubscribe<MisControlRelationMessage>(this, nameof(MisControlRelationMessage));
            base.OnPageDestroy();
        }

        /// <summary>
        /// The steps run in order: validate, show loading, build the submission, add Model's
        /// check-in data, upload photos and attach the returned data, submit, broadcast, pop. An
        /// upload or submit failure jumps to the toast, so nothing is submitted and the page stays
        /// open.
        /// </summary>
        private async Task SaveVerificationAsync()
        {
            try
            {
                if (VisitModel.CheckFilled(out var checkMesage) == false)
                {
                    DialogService.Toast(checkMesage);
                    // This return comes before ShowLoading, so skipping HideLoading leaves no
                    // loading dialog behind.
                    return;

                }

                DialogService.ShowLoading("正在保存...");

                var submit = VisitModel.GenerateSubmit();
                Model.ApplyCheckIn(submit);
                // The upload finishes before the submission is sent, so the submission carries the
                // server's photo data.
                submit.AmapCustomerPhotos = await EasyPhotoViewModel.UploadAndGetReturnData();

                await _customerService.SubmitMisControlCustomerCheckingAsync(submit,
                    RequestCancellationTokenSource.Token);
                // Carries the record id and the IsExists answer to subscribers of
                // "Msg.MisControlChanged".
                MessagingCenter.Instance.Send(new MisControlCustVerfiMessage(Model.CustId, VisitModel.IsExists),
                    "Msg.MisControlChanged");
                NavigationHelper.PopPageAsync();
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            // Runs after both success and the catch path, so the loading dialog is always closed
            // once it has been shown.
            DialogService.HideLoading();
        }

        protected override void Dispose(bool disposing)
        {
            // Also ends location updates for this screen. The null check allows Dispose to be
            // called more than once.
            _locationClient?.Dispose();
            _locationClient = null;
            base.Dispose(disposing);
        }

        #region 地图导航

        /// <summary>
        /// Shows the navigation-app choices and returns the ResultData of the finished page. The
        /// token only cancels the continuation, and reading task.Result rethrows if the page task
        /// failed.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = new CancellationToken())
        {
            return new SelectNaviPage(naviList).ExecuteAsync().ContinueWith((task) => task.Result.ResultData,
                cancellationToken);
        }
        #endregion
    }
}

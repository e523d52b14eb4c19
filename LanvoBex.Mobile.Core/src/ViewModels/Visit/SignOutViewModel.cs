/*
 * Drives the visit check-out screen. It compares the device location with the customer's fence and
 * offers three check-out paths: direct, with a photo popup, or with a next-visit note popup. Every
 * path builds a SignOutDto with GetCommitData and passes it to ExecuteSignOutAsync, which keeps
 * submissions from overlapping with Lock/Unlock, retries on RowNotInTableException and then moves
 * to GoToSuccessPageAsync. PageAddedCommand and PageRemovedCommand add and remove the auto
 * check-out and upload-event subscriptions and start or stop a one-second visit-duration timer.
 * For offline customer types the sign-in id and time are reloaded from the last locally stored
 * visit, both at construction and after a sign-in upload completes. The shared _inputPopupOpen
 * flag tells the popup paths and the reward path which one still has to pop the input popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading.Tasks;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Interfaces;
using Polly;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public class SignOutViewModel : VisitViewModelBase
    {
        /// <summary>
        /// Invoked first in GoToSuccessPageAsync on each successful check-out, whether manual or
        /// automatic; a null callback is skipped.
        /// </summary>
        private readonly Action _callback;
        /// <summary>
        /// Used only when there is no cash reward: true pops to the navigation root, false pops
        /// just this page.
        /// </summary>
        public bool SucceedToRoot { get; set; } = true;
        
        /// <summary>
        /// Before a location fix this only shows a toast. Inside the fence, or for customers that
        /// never need an out-of-fence photo, it checks out directly; otherwise it hands over to the
        /// photo command.
        /// </summary>
        public override ICommand OperateCommand => new AsyncCommand(async () =>
        {
            if (Located)
            {
                if (InFence || !IsNeedPhotoOutOfScope)
                {
                    await SignOutAsync();
                }
                else
                {
                    SignOutWithTakePhotoCommand?.Execute(null);
                }
            }
            else
            {
                DialogService.Toast("定位中，请稍候...");
            }
        });
        

        /// <summary>
        /// Opens a popup that collects a next-visit note and passes it back to
        /// SignOutWithAdditionalInfoAsync.
        /// </summary>
        public ICommand SignOutWithAdditionalInfoCommand => new AsyncCommand(async () =>
        {
            if (Located)
            {
                await GetAdditionalInfoAsync();
            }
            else
            {
                DialogService.Toast("定位中，请稍候...");
            }
        });
        
        public ICommand SignOutWithTakePhotoCommand => new AsyncCommand(async () =>
        {
            if (Located)
            {
                GetShopNameOrCodeForWaterContent(out var inkName, out var inkNo);
                // The popup gets the two out values from GetShopNameOrCodeForWaterContent, the
                // address, the current fix and the Offline flag, and calls SignOutPictureInfoAsync
                // with the remark and photos.
                await NavigationHelper.PushPopupAsync(new SignOutTakePicturePopup(inkName, inkNo,CustomerAddress,Location, SignOutPictureInfoAsync,Offline));
                
                
            }
            else
            {
                DialogService.Toast("定位中，请稍候...");
            }
        });

        /// <summary>
        /// Start of the visit. The displayed duration is now minus this value, and the offline
        /// reload may replace it.
        /// </summary>
        private DateTime _signInTime;
        
        /// <summary>
        /// Sent as MobileVisitSignInId. It may be a local id, which ExecuteSignOutAsync resolves
        /// through IIdService.GetLatestIdAsync before it submits.
        /// </summary>
        private long _signInId;
        
        private TimeSpan? _visitDuration;

        /// <summary>
        /// Stops StartDurationTimer from adding a second timer while one is running.
        /// </summary>
        private bool _durationTimerRunning;

        /// <summary>
        /// Each running timer captures this value and stops once the value changes.
        /// </summary>
        private int _durationTimerVersion;

        /// <summary>
        /// True while a photo or note popup waits on a check-out. Whichever code pops that popup
        /// clears the flag first, so the other code skips the pop.
        /// </summary>
        private bool _inputPopupOpen;

        public ObservableCollection<MarkerInfo> CustomerLocationMarker { get; } =
            new ObservableCollection<MarkerInfo>();
        

        /// <summary>
        /// Sign-in time and id come from the caller. For offline types RequestLastLocalSignInAsync
        /// may overwrite them later, because the constructor does not await it.
        /// </summary>
        public SignOutViewModel(IBusinessCustomerDto customer, DateTime signInTime,long signInId,BusinessCustomerType customerType, Action callback) : base(customer, customerType, "结束拜访", "点击按钮签退")
        {
            _callback = callback;
            _signInTime = signInTime;
            _signInId = signInId;
            RequestLastLocalSignInAsync();
            
           
        }
        
        /// <summary>
        /// These are the customer types whose sign-ins may exist only locally; OnUploadStepChanged
        /// checks the same three types.
        /// </summary>
        public bool Offline
        {
            get
            {
                return BusinessCustomerType == BusinessCustomerType.HighSeaDraftShopVisit ||
                       BusinessCustomerType == BusinessCustomerType.TempStoreVisit ||
                       BusinessCustomerType == BusinessCustomerType.CP_StandardVisit;
            }

        }


        public TimeSpan? VisitDuration
        {
            get => _visitDuration;
            set => SetProperty(ref _visitDuration, value);
        }

        /// <summary>
        /// Every subscription made here is removed in PageRemovedCommand. If an auto check-out for
        /// this customer is still running, a loading dialog is shown. If it has already succeeded,
        /// the page goes straight to the success path, using a result that holds only the current
        /// time when the service has none.
        /// </summary>
        public ICommand PageAddedCommand => new Command(() =>
        {
            CustomerSignService.Instance.CustomerAutoSignOutStateChanged += CustomerAutoSignOutStateChanged;
            SyncLite.Instance.AddEvent<UploadStep>(OnUploadStepChanged);
            StartDurationTimer();
            if (CustomerSignService.Instance.IsAutoSignOutCustomerExecuting(customer.CustomerId))
            {
                ShowAutoSignOutLoading();
            }
            else if (CustomerSignService.Instance.IsAutoSignOutCustomerSuccess(customer.CustomerId))
            {
                var result = CustomerSignService.Instance.CurrentSignOutResult ?? new SignOutResultDto
                {
                    SignOutTime = DateTime.Now
                };
                SignOutSuccessGoPageAsync(result);
            }
        });

        /// <summary>
        /// Bumping the version makes the running timer callback return false on its next tick,
        /// which ends Device.StartTimer.
        /// </summary>
        public ICommand PageRemovedCommand => new Command(() =>
        {
            SyncLite.Instance.RemoveEvent<UploadStep>(OnUploadStepChanged);
            CustomerSignService.Instance.CustomerAutoSignOutStateChanged -= CustomerAutoSignOutStateChanged;
            _durationTimerRunning = false;
            _durationTimerVersion++;
        });

        /// <summary>
        /// Example: the first call sets version 1 and ticks every second. Page removal bumps the
        /// version to 2, so that timer stops on its next tick. A later start uses version 3.
        /// </summary>
        private void StartDurationTimer()
        {
            if (_durationTimerRunning)
            {
                return;
            }
            _durationTimerRunning = true;
            var version = ++_durationTimerVersion;
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                if (version != _durationTimerVersion)
                {
                    return false;
                }
                // Recomputed on each tick, so a _signInTime replaced by the offline reload shows
                // up within a second.
                VisitDuration = DateTime.Now - _signInTime;
                return true;
            });
        }
        

        /// <summary>
        /// Only CP customers in the small-shop channel must take a photo when they check out
        /// outside the fence.
        /// </summary>
        public bool IsNeedPhotoOutOfScope
        {
            get
            {
                return customer is ICpCustomerDto cpCustomerDto && cpCustomerDto.ChannelType == CpChannelType.SmallShop;
            }

        }

        /// <summary>
        /// Non-offline types are ignored. For the offline ones, a completed Sign upload triggers a
        /// reload of the local sign-in, which may now carry a different id.
        /// </summary>
        private void OnUploadStepChanged(UploadStep uploadStep)
        {
            if (BusinessCustomerType != BusinessCustomerType.HighSeaDraftShopVisit &&
                BusinessCustomerType != BusinessCustomerType.TempStoreVisit&& 
                BusinessCustomerType != BusinessCustomerType.CP_StandardVisit)
            {
                return;
            }
            if (uploadStep.UploadModule == UploadModule.Sign && uploadStep.UploadAction == UploadAction.Completed )
            {
                //离线客户，签到上传成功后需要重新获取当前的签到
                RequestLastLocalSignInAsync();
            }
            
        }
        
        
        
        //离线，没有签到临时id的获取
        private async void RequestLastLocalSignInAsync()
        {
            if (Offline)
            {
                // Every offline type except HighSeaDraftShopVisit queries the GARTEDORTempShop business
                // line, CP_StandardVisit included. Exceptions are swallowed and read as no record.
                var visitInfo = await GetService<IVisitService>().GetLastVisitInfoAsync(EmployeeId, customer?.CustomerId,
                    DateTime.Today,
                    BusinessCustomerType == BusinessCustomerType.HighSeaDraftShopVisit
                        ? BusinessLineEnum.HighSeaDraftShop
                        : BusinessLineEnum.GARTEDORTempShop).IgnoreExceptionAsync();
                // If there is no record, or the record is for another customer, the id and time
                // from the constructor stay as they are; a null customer id is compared as 0.
                if (visitInfo == null || visitInfo.CustId != ( customer?.CustomerId??0))
                {
                    return;
                }


                _signInId = visitInfo.Id;
                // A missing sign-in time falls back to now, which resets the displayed duration to
                // zero.
                _signInTime = visitInfo.SignInTime ?? DateTime.Now;
            }
            
            // Starts the duration timer only if it is not already running; it stops when the page
            // is removed.
            StartDurationTimer();
        }

        /// <summary>
        /// Events for other customers are ignored. EXECUTING shows the loading dialog; any other
        /// state hides it, and only SUCCESS leads to the success path.
        /// </summary>
        private void CustomerAutoSignOutStateChanged(long customerId, CustomerAutoSignOutState state)
        {
            if (customerId == customer.CustomerId)
            {
                if (state == CustomerAutoSignOutState.EXECUTING)
                {
                    ShowAutoSignOutLoading();
                }
                else
                {
                    HideLoading();
                    if (state == CustomerAutoSignOutState.SUCCESS)
                    {
                        var result = CustomerSignService.Instance.CurrentSignOutResult ?? new SignOutResultDto
                        {
                            SignOutTime = DateTime.Now
                        };
                        SignOutSuccessGoPageAsync(result);
                    }
                }
            }
        }

        /// <summary>
        /// An async void wrapper, so the event handler and the command can start navigation without
        /// awaiting it.
        /// </summary>
        private async void SignOutSuccessGoPageAsync(SignOutResultDto result)
        {
            await GoToSuccessPageAsync(result);
        }

        /// <summary>
        /// Runs on each location fix, and the first fix sets Located, which unlocks all three
        /// commands. The fence test compares the distance to the customer's coordinates against
        /// radius: with radius 100, a distance of 80 is inside and 120 is outside. Only for
        /// HighSeaDraftShopVisit is the displayed address taken from the fix.
        /// </summary>
        public override void OnLocationUpdated(AMapLocationInfo location)
        {
            Located = true;
            Location = location;
            var distance =
                LocationHelper.CalculateDistance(location.Latitude, location.Longitude, customerLatitude, customerLongitude);
            if (BusinessCustomerType == BusinessCustomerType.HighSeaDraftShopVisit)
            {
                CustomerAddress = string.IsNullOrEmpty(location?.Address)?"--暂无位置信息--": location.Address; 
            }
           
            
            if (distance < radius)
            {
                InFence = true;
                LocationTip = "您已在签退范围内";
            }
            else
            {
                InFence = false;
                LocationTip =  IsNeedPhotoOutOfScope?"您已离开签退范围，请拍照签退" :"您已离开签退范围";
            }
        }

        private async Task GetAdditionalInfoAsync()
        {
            await NavigationHelper.PushPopupAsync(new SignOutAdditionalInfoPopup(SignOutWithAdditionalInfoAsync));
        }
        
        /// <summary>
        /// Photos go to VisitSignInPhotoes for Subsidiary customers and to
        /// mobileVisitSignInPhotoCreateOrUpdateDtos for every other type; a null photo list stays
        /// null.
        /// </summary>
        private async void SignOutPictureInfoAsync(SignOutPhotoInfo pictureInfo)
        {
            SignOutDto data = GetCommitData();
            data.SignOutRemark = pictureInfo.Remark;
            var photos = pictureInfo.Photos?.Select(t => new SignInPhotoDto(customer.CustomerId,EmployeeId, t))
                .ToList();
          
            if (BusinessCustomerType == BusinessCustomerType.Subsidiary)
            {
                data.VisitSignInPhotoes = photos;
            }
            else
            {
                data.mobileVisitSignInPhotoCreateOrUpdateDtos = photos;
            }
            // The popup is popped after the check-out attempt whether it succeeded or failed, so a
            // failure alert shows before the popup closes; a cash reward pops it before its own popup.
            _inputPopupOpen = true;
            await ExecuteSignOutAsync(data);
            if (_inputPopupOpen)
            {
                _inputPopupOpen = false;
                await NavigationHelper.PopPopupAsync();
            }
        }
        
        /// <summary>
        /// Handles the popup the same way as the photo path, with the note sent as NextVisitInform.
        /// </summary>
        private async void SignOutWithAdditionalInfoAsync(string todo)
        {
            SignOutDto data = GetCommitData();
            data.NextVisitInform = todo;
            _inputPopupOpen = true;
            await ExecuteSignOutAsync(data);
            if (_inputPopupOpen)
            {
                _inputPopupOpen = false;
                await NavigationHelper.PopPopupAsync();
            }
        }

        private async Task SignOutAsync()
        {
            
            SignOutDto dto = GetCommitData();
            await ExecuteSignOutAsync(dto);
        }

        /// <summary>
        /// The callback and the sign-succeed event fire before any navigation. A positive
        /// WageAmount, such as 5, closes any input popup still open and shows a reward popup
        /// without leaving this page. A zero or null amount navigates away according to
        /// SucceedToRoot.
        /// </summary>
        private async Task GoToSuccessPageAsync(SignOutResultDto result)
        {
            _callback?.Invoke();
            EventBus.Current.SendSignSucceed(result.CustId, BusinessCustomerType, SignType.Out, result.SignInKey);
        
            if ((result.WageAmount??0) > 0)
            {
                if (_inputPopupOpen)
                {
                    _inputPopupOpen = false;
                    await NavigationHelper.PopPopupAsync();
                }
                await NavigationHelper.PushPopupAsync(new Views.RedPack.RedPackPage((decimal)result.WageAmount.Value, "拜访客户现金奖励"));
            }
            else
            {
                
            
                if (SucceedToRoot)
                {
                    await NavigationHelper.PopToRootAsync();
                }
                else
                {
                    await NavigationHelper.PopPageAsync();
                }
            }
        }
        
        private void ShowAutoSignOutLoading()
        {
            DialogService.ShowLoading("当前门店正在自动签退，请稍后...");
        }
        
        private void HideLoading()
        {
            DialogService.HideLoading();
        }
        
        /// <summary>
        /// Dereferences Location, so it needs a fix first; the commands guarantee one by checking
        /// Located. Note and remark start empty and are filled in by the popup paths.
        /// </summary>
        private SignOutDto GetCommitData()
        {
            return new SignOutDto
            {
                MobileVisitSignInId = _signInId,
                CustId = customer.CustomerId,
                EmpId = EmployeeId,
                SignOutTime = DateTime.Now,
                SignOutLatitude = Location.Latitude,
                SignOutLongitude = Location.Longitude,
                SignOutLocation=Location.PoiName,
                SignOutAddr = Location.Address,
                NextVisitInform = string.Empty,
                SignOutRemark = string.Empty
            };
        }
        
        private async Task ExecuteSignOutAsync(SignOutDto dto)
        {
            // When Lock() returns false the call ends at once, with no loading dialog and no
            // submission.
            if (!Lock())
            {
                return;
            }
            
            EventTrack.New("VisitSignOut")
                .WithUserInfo()
                .WithDeviceInfo()
                .WithNetworkAccess()
                .Property("InFence", InFence)
                .Track();
            
            DialogService.ShowLoading("正在签退...");
            
            try
            {
       
                Logger.Debug("提交客户签退，Network：{NetworkAccess}", Connectivity.NetworkAccess);
                // A RowNotInTableException is retried up to 10 more times, 100 ms apart, and each
                // retry is tracked and logged. The id lookup sits inside the retried block, so
                // each attempt resolves the sign-in id again.
                var result = await Policy
                    .Handle<RowNotInTableException>()
                    .WaitAndRetryAsync(10, _ => TimeSpan.FromMilliseconds(100),
                        (exception, attempt, _) =>
                        {
                            exception.Track();
                            Logger.Warn("签退时发生错误，第{Attempt}次重试, 错误信息：{Message}",
                                attempt, exception.Message);
                        })
                    .ExecuteAsync(async () =>
                    {
                        var id = await GetService<IIdService>().GetLatestIdAsync(dto.MobileVisitSignInId,
                            OfflineModule.Visit);
                        dto.MobileVisitSignInId = id;
                        SignOutResultDto result;
                        // Types without a case of their own, such as the draft shop and temp store
                        // types, use the generic SignOutAsync.
                        switch (BusinessCustomerType)
                        {
                            case BusinessCustomerType.HighSeasCustomerVisit:
                                result = await visitService.SignOutHighSeasCustomerAsync(dto);
                                break;
                            case BusinessCustomerType.TempCustomerVisit:
                                result = await visitService.SignOutDalviTorTerminalAsync(dto);
                                break;
                            case BusinessCustomerType.Subsidiary:
                                result = await visitService.SignOutSubsidiaryCustomerAsync(dto);
                                break;
                            case BusinessCustomerType.CP_StandardVisit:
                                result = await visitService.CpStandardSignOutAsync(dto);
                                break;
                            default:
                                result = await visitService.SignOutAsync(dto);
                                break;
                        }

                        return result;
                    });
                DialogService.HideLoading();
                await GoToSuccessPageAsync(result);
            }
            catch (RowNotInTableException ex)
            {
                DialogService.HideLoading();
                await DialogService.AlertAsync("签退失败：" + ex.GetPromptMessage());
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();
                await DialogService.AlertAsync("签退失败：" + GetMessageForHttpException(ex));
            }
            finally
            {
                // Runs on every path once Lock has succeeded, failures included, so later
                // check-outs are not blocked.
                Unlock();
            }
        }
    }
}

/*
 * Drives the sign-in step of a customer visit: location updates become an in-fence flag and a tip,
 * and two commands choose between a direct sign-in and a popup that collects a remark and photos.
 * Both commands first require that the stored token was issued no later than now and no more than
 * 12 hours ago, and they only show a toast until a location has arrived. Both sign-in paths build
 * a SignInDto through GenerateParameter, pick a visitService call from BusinessCustomerType, and
 * on success run the constructor callback, publish a sign-succeed event and pop the page. Lock and
 * Unlock bracket each submission, and when Lock returns false nothing is submitted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Logging;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    /// <summary>
    /// The base constructor receives the customer, its type and two fixed texts for the sign-in
    /// step.
    /// </summary>
    public class SignInViewModel : VisitViewModelBase
    {
        /// <summary>
        /// Run by GoToSuccessPageAsync after a successful sign-in, before the success event is
        /// sent; it may be null.
        /// </summary>
        private readonly Action _callback;
        /// <summary>
        /// Types for which Offline is true; here the flag is only passed on to
        /// SignInAdditionalInfoPopup.
        /// </summary>
        private static readonly BusinessCustomerType[] _offlineCustomerTypes = { BusinessCustomerType.CPStandardStore, BusinessCustomerType.NormalStore, BusinessCustomerType.CManStandardStore };
        private string _partner;
        /// <summary>
        /// Main button action. For the token check, a token issued 13 hours ago gives TotalHours
        /// 13, which is over 12, so it throws; a token issued in the future, meaning the device
        /// clock is behind, throws the earlier-time error. Every exception, these included, ends in
        /// an alert built by GetPromptMessage, so none leaves the command.
        /// </summary>
        public override ICommand OperateCommand => new AsyncCommand(async () =>
        {
            try
            {
                //签到时间早于上次登陆/签到时间
                //登陆时间间隔12小时
                var tokenIssueTime = TokenHelper.GetIssueTime(PreferenceService.Token);
                // A token whose issue time cannot be read is treated as an expired login.
                if (!tokenIssueTime.HasValue)
                {
                    throw new CaltaRo1Exception("登录信息失效");
                }
                if (DateTime.UtcNow < tokenIssueTime.Value)
                {
                    Logger.Error("签到时间早于上次登陆/签到时间，请检查设备时间或重新登陆。当前时间：{UtcNow}，Token颁发时间：{tokenIssueTime}",
                        DateTime.UtcNow, tokenIssueTime);
                    throw new CaltaRo1Exception("签到时间早于上次登陆/签到时间，请检查设备时间或重新登陆。");
                }
                if ((DateTime.UtcNow - tokenIssueTime.Value).TotalHours > 12)
                {
                    Logger.Error("签到时间登陆时间间隔超过12小时，请检查设备时间或重新登陆。当前时间：{UtcNow}，Token颁发时间：{tokenIssueTime}",
                        DateTime.UtcNow, tokenIssueTime);
                    throw new CaltaRo1Exception("签到时间登陆时间间隔超过12小时，请检查设备时间或重新登陆。");
                }
                // Located and InFence are set only by OnLocationUpdated, so before the first fix
                // the user gets only a toast.
                if (Located)
                {
                    if (InFence)
                    {
                        //当前位置在签到范围内,直接签到
                        await SignInAsync();
                    }
                    else
                    {
                        //不在签到范围内，引导去拍照上传附加信息
                        await GetAdditionalInfoAsync();
                    }
                }
                else
                {
                    DialogService.Toast("定位中，请稍候...");
                }
            }
            catch (Exception exception)
            {
                await DialogService.AlertAsync(exception.GetPromptMessage());
            }
        });

        /// <summary>
        /// Runs the same token checks as OperateCommand, but once located it always opens the photo
        /// and remark popup, even when InFence is true.
        /// </summary>
        public ICommand SignInWithAdditionalInfoCommand => new AsyncCommand(async () =>
        {
            try
            {
                //签到时间早于上次登陆/签到时间
                //登陆时间间隔12小时
                var tokenIssueTime = TokenHelper.GetIssueTime(PreferenceService.Token);
                if (!tokenIssueTime.HasValue)
                {
                    throw new CaltaRo1Exception("登录信息失效");
                }
                if (DateTime.UtcNow < tokenIssueTime.Value)
                {
                    Logger.Error("签到时间早于上次登陆/签到时间，请检查设备时间或重新登陆。当前时间：{UtcNow}，Token颁发时间：{tokenIssueTime}",
                        DateTime.UtcNow, tokenIssueTime);
                    throw new CaltaRo1Exception("签到时间早于上次登陆/签到时间，请检查设备时间或重新登陆。");
                }
                if ((DateTime.UtcNow - tokenIssueTime.Value).TotalHours > 12)
                {
                    Logger.Error("签到时间登陆时间间隔超过12小时，请检查设备时间或重新登陆。当前时间：{UtcNow}，Token颁发时间：{tokenIssueTime}",
                        DateTime.UtcNow, tokenIssueTime);
                    throw new CaltaRo1Exception("签到时间登陆时间间隔超过12小时，请检查设备时间或重新登陆。");
                }
                if (Located)
                {
                    await GetAdditionalInfoAsync();
                }
                else
                {
                    DialogService.Toast("定位中，请稍候...");
                }
            }
            catch (Exception exception)
            {
                await DialogService.AlertAsync(exception.GetPromptMessage());
            }
        });

        /// <summary>
        /// Holds at most one marker, which AddressPicked replaces.
        /// </summary>
        public ObservableCollection<MarkerInfo> CustomerLocationMarker { get; } = new ObservableCollection<MarkerInfo>();

        public SignInViewModel(IBusinessCustomerDto customer, BusinessCustomerType customerType, Action callback)
            : base(customer, customerType,"开始拜访", "点击按钮签到")
        {
            _callback = callback;
        }

        /// <summary>
        /// True for NormalStore, CPStandardStore and CManStandardStore, and false for every other
        /// type, such as HighSeasCustomer.
        /// </summary>
        public bool Offline => _offlineCustomerTypes.Contains(this.BusinessCustomerType);

        /// <summary>共同巡店人</summary>
        public string Partner
        {
            get => _partner;
            // GenerateParameter reads this value and writes a trimmed copy back to it.
            set => SetProperty(ref _partner, value);
        }

        /// <summary>
        /// Each update marks the view model as located and stores the fix; GenerateParameter later
        /// reads its coordinates and uses it as the fallback location text.
        /// </summary>
        public override void OnLocationUpdated(AMapLocationInfo location)
        {
            Located = true;

            Location = location;

            // A customer stored at exactly 0,0 counts as having no position, so the fence check is
            // skipped and photo sign-in is required.
            if (customerLatitude == 0 && customerLongitude == 0)
            {
                InFence = false;
                LocationTip = "当前客户无定位，请拍照签到";
            }
            else
            {
                // A failed fix is still stored, but it is not measured against the customer, so
                // InFence stays false.
                if (location.ErrorCode != LocationErrorCode.Success)
                {
                    InFence = false;
                    LocationTip = "您与客户位置的距离未知，请拍照签到";
                }
                else
                {
                    if (this.BusinessCustomerType == BusinessCustomerType.NormalStore)
                    {
                        // Only for NormalStore is the customer address replaced by the device
                        // address, or by a placeholder when that address is empty; the popup then
                        // receives this value.
                        CustomerAddress = string.IsNullOrEmpty(location.Address) ? "--暂无位置信息--" : location.Address;
                    }

                    var distance = LocationHelper.CalculateDistance(location.Latitude, location.Longitude, customerLatitude, customerLongitude);
                    // The check is strict: a distance exactly equal to radius counts as outside.
                    if (distance < radius)
                    {
                        InFence = true;
                        LocationTip = "您已在签到范围内";
                    }
                    else
                    {
                        InFence = false;
                        string distanceText;
                        // For example, 1234.5 gives "1.2km", and 850.7 is truncated, not rounded,
                        // to "850m".
                        if (distance >= 1000)
                        {
                            distanceText = (distance / 1000).ToString("#0.0") + "km";
                        }
                        else
                        {
                            distanceText = ((int)distance).ToString() + "m";
                        }
                        LocationTip = "您距离客户位置有" + distanceText + "，不在签到范围内，请拍照签到";
                    }
                }
            }
        }

        /// <summary>
        /// The popup receives the current address, the fix and the fence state, and it calls back
        /// into SignInWithAdditionalInfoAsync with what the user entered.
        /// </summary>
        private async Task GetAdditionalInfoAsync()
        {
            GetShopNameOrCodeForWaterContent(out var shopName, out var shopCode);
            await NavigationHelper.PushPopupAsync(new SignInAdditionalInfoPopup(shopName, shopCode, CustomerAddress,
                Location, SignInWithAdditionalInfoAsync, InFence,this.Offline));
        }

        /// <summary>
        /// Direct sign-in, reached only from OperateCommand when the device is inside the fence.
        /// </summary>
        private async Task SignInAsync()
        {
            // When Lock fails the call does nothing at all, not even tracking.
            if (Lock())
            {
                // The event is tracked before the DTO is built, so attempts that fail later are
                // still recorded.
                EventTrack
                    .New(EventNames.Event.VisitSignIn)
                    .WithUserInfo()
                    .WithDeviceInfo()
                    .WithNetworkAccess()
                    .Property(nameof(InFence), InFence)
                    .Track();
                DialogService.ShowLoading("正在签到...");
                SignInResultDto result = null;
                try
                {
                    Logger.Debug("提交客户签到，Network：{NetworkAccess}", Connectivity.NetworkAccess);
                    // GenerateParameter can throw on a bad Partner value; the catch below then
                    // shows that as a sign-in failure.
                    var dto = GenerateParameter();
                    // The chained checks pick the service call: NormalStore and CPStandardStore
                    // use SignInAsync, while BlmTerminal, HighSeasCustomer, RestaurantTerminal and
                    // CManStandardStore each have their own call.
                    if (BusinessCustomerType == BusinessCustomerType.NormalStore ||BusinessCustomerType == BusinessCustomerType.CPStandardStore)
                    {
                        // 如果是原标准超市，现复合超市，需设置对应的业务类型，不影响原业务逻辑
                        if(BusinessCustomerType == BusinessCustomerType.CPStandardStore){
                            dto.BussLineId = BusinessLineEnum.MallForms;
                        }
                        result = await visitService.SignInAsync(dto);
                    }
                    else if (BusinessCustomerType == BusinessCustomerType.BlmTerminal)
                    {
                        result = await visitService.SignInDalviTorTerminalAsync(dto);
                    }
                    else if (BusinessCustomerType == BusinessCustomerType.HighSeasCustomer)
                    {
                        result = await visitService.SignInHighSeasCustomerAsync(dto);
                    }
                    if (BusinessCustomerType == BusinessCustomerType.RestaurantTerminal)
                    {
                        result = await visitService.SignInSubsidiaryCustomerAsync(dto);
                    }
                    // 复合标准客户签到
                    if (BusinessCustomerType == BusinessCustomerType.CManStandardStore)
                    {
                        dto.BussLineId = BusinessLineEnum.MallForms;
                        result = await visitService.CpStandardSignInAsync(dto);
                    }
                    // Loading is hidden before navigating away, and it is hidden again in the
                    // catch on the error path.
                    DialogService.HideLoading();
                    await GoToSuccessPageAsync(result);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                    DialogService.HideLoading();
                    // GetMessageForHttpException turns the exception into the text appended to the
                    // failure prefix.
                    await DialogService.AlertAsync("签到失败：" + GetMessageForHttpException(exception));
                }
                finally
                {
                    Unlock();
                }
            }
        }

        /// <summary>
        /// This is async void because it is handed to the popup as a callback, so every exception
        /// is caught here; an exception escaping an async void method would not reach the caller.
        /// </summary>
        private async void SignInWithAdditionalInfoAsync(SignInAdditionalInfo additionalInfo)
        {
            // A failed Lock still hides any loading indicator before the method returns.
            if (!Lock())
            {
                DialogService.HideLoading();
                return;
            }

            EventTrack
                .New(EventNames.Event.VisitSignIn)
                .WithUserInfo()
                .WithDeviceInfo()
                .WithNetworkAccess()
                .Property(nameof(InFence), InFence)
                .Track();

            try
            {
                Logger.Debug("提交客户签到，Network：{NetworkAccess}", Connectivity.NetworkAccess);
                var dto = GenerateParameter();
                // Unlike the direct path, this one sends the remark entered in the popup in place
                // of the empty default.
                dto.SignInRemark = additionalInfo.Remark;

                // Each photo becomes a SignInPhotoDto tagged with the customer and employee ids;
                // when Photos is null, photos is null too.
                var photos = additionalInfo.Photos?.Select(t => new SignInPhotoDto(customer.CustomerId, EmployeeId, t)).ToList();

                // RestaurantTerminal carries its photos in a different DTO property from every
                // other type.
                if (BusinessCustomerType == BusinessCustomerType.RestaurantTerminal)
                {
                    dto.VisitSignInPhotoes = photos;
                }
                else
                {
                    dto.mobileVisitSignInPhotoCreateOrUpdateDtos = photos;
                }

                // Every type not listed, NormalStore and CPStandardStore included, goes to
                // SignInAsync, and BussLineId keeps the value GenerateParameter set.
                var result = BusinessCustomerType switch
                {
                    BusinessCustomerType.HighSeasCustomer => await visitService.SignInHighSeasCustomerAsync(dto),//高海线上下店
                    BusinessCustomerType.BlmTerminal => await visitService.SignInDalviTorTerminalAsync(dto),//C端B类拜访
                    BusinessCustomerType.RestaurantTerminal => await visitService.SignInSubsidiaryCustomerAsync(dto),//C端餐厅拜访
                    BusinessCustomerType.CManStandardStore => await visitService.CpStandardSignInAsync(dto),//复合标准店
                    _ => await visitService.SignInAsync(dto)//老零售
                };

                DialogService.HideLoading();
                // The popup closes only on success; on either error path it stays open.
                await NavigationHelper.PopPopupAsync();
                await GoToSuccessPageAsync(result, additionalInfo.Remark);
            }
            catch (CaltaRo1Exception exception)
            {
                // Errors of this type, such as bad Partner names, are shown with their own message
                // and without the failure prefix.
                Logger.Error(exception);
                DialogService.HideLoading();
                await DialogService.AlertAsync(exception.Message);
                return;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                DialogService.HideLoading();
                await DialogService.AlertAsync("签到失败：" + GetMessageForHttpException(exception));
                return;
            }
            finally
            {
                Unlock();
            }
        }

        /// <summary>
        /// Runs the callback, publishes the success with the customer id and sign-in key returned
        /// by the server, waits 500 ms and pops the page. Any exception here is tracked and
        /// swallowed rather than shown to the user.
        /// </summary>
        private async Task GoToSuccessPageAsync(SignInResultDto result, string remark = null)
        {
            try
            {
                _callback?.Invoke();
                EventBus.Current.SendSignSucceed(result.CustId, this.BusinessCustomerType, SignType.In, result.SignInKey);
                await Task.Delay(500);
                await NavigationHelper.PopPageAsync(true);
            }
            catch(Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// Applies a picked place: its title becomes the customer name, the address is joined from
        /// province, city, district and street, and the single marker is replaced before the modal
        /// closes.
        /// </summary>
        private async void AddressPicked(AMapLocationInfo location)
        {
            CustomerName = location.Title;
            CustomerAddress = location.Province + location.City + location.District + location.Address;
            CustomerLocationMarker.Clear();
            CustomerLocationMarker.Add(new MarkerInfo
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                AssetIconFileName = "ICON_MARKER_HASBILL.png"
            });
            await NavigationHelper.PopModalAsync(true);
        }

        /// <summary>
        /// Validates Partner and builds the DTO that both sign-in paths use; each call gets a fresh
        /// SignInKey GUID and the local time, not UTC.
        /// </summary>
        private SignInDto GenerateParameter()
        {
            if (!string.IsNullOrWhiteSpace(Partner))
            {
                Partner = Partner.Trim();
                // Splits on full-width or ASCII commas and semicolons, the ideographic comma and
                // whitespace, among others, then drops blank pieces; for example "x，y z" becomes
                // x, y and z.
                var partners = System
                    .Text
                    .RegularExpressions
                    .Regex
                    .Split(Partner, @"[\uff0c\u3001\uff1b\u002c\u003b\s+]")
                    .Select(t => t.Trim())
                    .Where(t => !string.IsNullOrWhiteSpace(t))
                    .ToList();
                if (partners.Count < 1)
                {
                    throw new CaltaRo1Exception("共同巡店人名字输入错误。");
                }
                // Each name may contain only CJK ideographs, the middle dot, characters in the A-z
                // range and hyphens, so a digit makes it fail: "x2" throws.
                if (partners.Any(t=>!System.Text.RegularExpressions.Regex.IsMatch(t, "^[\\u4e00-\\u9fa5·A-z\\-]+$")))
                {
                    throw new CaltaRo1Exception("共同巡店人名字中包含非法字符。");
                }
            }

            var dto = new SignInDto
            {
                CustId = customer.CustomerId,
                EmpId = EmployeeId,
                SignInTime = DateTime.Now,
                SignInLatitude = Location.Latitude,
                SignInLongitude = Location.Longitude,
                SignInRemark = string.Empty,
                Partner = Partner,
                SignInKey = Guid.NewGuid().ToString(),
                BussLineId = BusinessCustomerType switch
                {
                    BusinessCustomerType.NormalStore => BusinessLineEnum.Retail,
                    BusinessCustomerType.HighSeasCustomer => BusinessLineEnum.Retail,
                    BusinessCustomerType.RestaurantTerminal => BusinessLineEnum.Retail,
                    BusinessCustomerType.BlmTerminal => BusinessLineEnum.Retail,
                    BusinessCustomerType.CPStandardStore => BusinessLineEnum.MallForms,
                    BusinessCustomerType.CManStandardStore => BusinessLineEnum.MallForms,
                    _ => BusinessLineEnum.Retail
                }
            };
            // NormalStore sign-ins, and any sign-in outside the fence, report the device's POI
            // name and address; the other types inside the fence report the customer's own name
            // and address.
            if (InFence && BusinessCustomerType != BusinessCustomerType.NormalStore)
            {
                //仅当签到客户在当前定位的地理位置范围内时，才会触发门店建档
                //为了确保上传后的任务能够显示在列表上（依赖于服务器反查）
                //在这里直接使用任务上真实的名称，地址和坐标
                dto.SignInLocation = CustomerName;
                dto.SignInAddr = CustomerAddress;
            }
            else
            {
                // With no POI name the location text becomes empty, while the address can stay
                // null.
                dto.SignInLocation = Location?.PoiName ?? string.Empty;
                dto.SignInAddr = Location?.Address;
            }

            return dto;
        }
    }
}

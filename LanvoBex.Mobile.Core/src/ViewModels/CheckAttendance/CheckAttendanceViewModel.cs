/*
 * Drives the attendance punch screen: it tracks the device location, shows it as a single map
 * marker, and opens the info popup once a location is known. The popup's callback builds a
 * CheckAttendanceRequestDto from the current coordinates and address plus the chosen type, remark
 * and photos, and submits it through the visit service. On success it runs the constructor's
 * callback and pushes the success page. Lock and Unlock bracket each submission, and every failure
 * is reported with an alert.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Core.Views.CheckAttendance;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.CheckAttendance;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.CheckAttendance
{
    public class CheckAttendanceViewModel : VisitViewModelBase
    {
        private readonly Action _callback;

        public ObservableCollection<MarkerInfo> CustomerLocationMarker { get; } = new ObservableCollection<MarkerInfo>();

        public CheckAttendanceViewModel(
            IBusinessCustomerDto customer, Action callback)
            : base(customer, BusinessCustomerType.None, "考勤打卡", "点击按钮打卡")
        {
            _callback = callback;
        }

        public override ICommand OperateCommand => new AsyncCommand(async () =>
        {
            try
            {
                // A token without an issue time throws here; the catch below turns it into an
                // alert, so the popup never opens.
                var issueTime = TokenHelper.GetIssueTime(PreferenceService.Token);
                if (!issueTime.HasValue)
                {
                    throw new CaltaRo1Exception("登录信息失效");
                }

                // Located is set by OnLocationUpdated; before the first update only a toast is
                // shown.
                if (Located)
                    await GetAdditionalInfoAsync();
                else
                    DialogExtensions.Toast(DialogService, "定位中，请稍候...");
            }
            catch (Exception ex)
            {
                await DialogService.AlertAsync(ex.GetPromptMessage());
            }
        });

        private async Task GetAdditionalInfoAsync()
        {
            // Passing null info makes the popup editable, and its confirmed data comes back
            // through SignInWithAdditionalInfoAsync.
            await NavigationHelper.PushPopupAsync(new CheckAttendanceInfoPopPage(CustomerAddress, Location, null, SignInWithAdditionalInfoAsync));
        }

        private async void SignInWithAdditionalInfoAsync(SignInAdditionalInfo additionalInfo)
        {
            // When Lock returns false the submission is dropped after hiding the loading indicator
            // that the popup showed.
            if (!Lock())
            {
                DialogService.HideLoading();
                return;
            }

            try
            {
                Logger.Debug("提交用户签到，Network：{NetworkAccess}", Connectivity.NetworkAccess);

                // The popup's SignInCommand always creates a CheckAcctendanceInfo, so the cast
                // yields the object carrying Type.
                var model = additionalInfo as CheckAcctendanceInfo;
                // A null or empty CustomerAddress is sent as an empty string; LocationName is the
                // location title stored by OnLocationUpdated.
                var requestDto = new CheckAttendanceRequestDto
                {
                    Latitude = Location.Latitude,
                    Longitude = Location.Longitude,
                    Remark = additionalInfo.Remark,
                    Address = !string.IsNullOrEmpty(CustomerAddress) ? CustomerAddress : "",
                    Type = model.Type,
                    LocationName = CustomerName,
                    Photos = additionalInfo.Photos
                };

                var result = await visitService.PunchTimeAsync(requestDto);
                DialogService.HideLoading();
                // A false result only hides the loading indicator; no page is pushed and no
                // message appears.
                if (result)
                {
                    await GoToSuccessPageAsync(model);
                }
            }
            catch (CaltaRo1Exception exception)
            {
                // This exception type shows its own message unchanged, while other exceptions get
                // a prefix and HTTP-specific wording.
                Logger.Error(exception);
                DialogService.HideLoading();
                // Waits one second after hiding the loading indicator, then posts the alert to the
                // main thread with Device.BeginInvokeOnMainThread.
                await Task.Delay(TimeSpan.FromSeconds(1));
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DialogService.AlertAsync(exception.Message);
                });
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                DialogService.HideLoading();
                await Task.Delay(TimeSpan.FromSeconds(1));
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DialogService.AlertAsync("签到失败：" + GetMessageForHttpException(exception));
                });
            }
            finally
            {
                // Runs after success, a false result or any exception, releasing the lock taken at
                // the start.
                Unlock();
            }
        }

        private async Task GoToSuccessPageAsync(CheckAcctendanceInfo info)
        {
            try
            {
                // The callback runs before navigation; an exception from it or from pushing the
                // page is tracked rather than shown.
                _callback?.Invoke();

                await Task.Delay(500);
                // The time shown is the device's current local time formatted with timeFormat, not
                // a value returned by the server.
                await NavigationHelper.PushPageAsync(new SignInSuccessPage(DateTime.Now.ToString(timeFormat), CustomerAddress, info));
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        /// <summary>
        /// An empty address is replaced by placeholder text; the marker is replaced only when both
        /// coordinates are positive, so a fix at latitude 0 and longitude 0 keeps the previous
        /// marker.
        /// </summary>
        public override void OnLocationUpdated(AMapLocationInfo location)
        {
            Located = true;
            Location = location;
            CustomerName = location.Title;
            CustomerAddress = string.IsNullOrEmpty(location.Address) ? "--暂无位置信息--" : location.Address;
            if (location != null && location.Latitude > 0 && location.Longitude > 0)
            {
                CustomerLocationMarker.Clear();
                CustomerLocationMarker.Add(new MarkerInfo
                {
                    Latitude = location.Latitude,
                    Longitude = location.Longitude,
                    AssetIconFileName = "icon_kq_location.png"
                });
            }
        }

        /// <summary>
        /// Joins province, city, district and address with no separators, marks the spot with a
        /// different icon, then closes the modal page.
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
            await NavigationHelper.PopModalAsync();
        }
    }
}

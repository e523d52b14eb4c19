/*
 * Reports a login to the app-record API at most once per calendar day for each profile. The last
 * login date is kept both in an in-memory dictionary and in Preferences, under a key that includes
 * the profile id. The date stored is the LoginDate the server returns. The next call compares that
 * date with today to decide whether to report again. Device details for the request are gathered
 * once and reused.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Data.Models.AppRecord;
using LanvoBex.Mobile.Data.Request.Version;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading.Tasks;
using System.Threading;

namespace LanvoBex.Mobile.Core.Services
{
    public class AppStatisticsService
    {
        #region 静态-单实例

        /// <summary>
        /// Lazy with thread safety enabled creates a single shared instance even if Current is
        /// first read from several threads at once.
        /// </summary>
        private static Lazy<AppStatisticsService> _lazyService = new Lazy<AppStatisticsService>(() => new AppStatisticsService(), true);
        public static AppStatisticsService Current => _lazyService.Value;

        #endregion

        #region Save
        private const string SaveLoginStatisticsKey = "login_statistics_key";
        #endregion

        /// <summary>
        /// Caches dates by preference key so that later calls skip reading Preferences. Unrecorded
        /// keys are never cached and are re-read each time.
        /// </summary>
        private Dictionary<string, DateTime?> _savedCacheTime = new Dictionary<string, DateTime?>();
        private LoginStatisticsParam _loginStatisticsParam;

        private IDeviceInfoService _deviceInfoService;
        private IAppRecordService _appRecordService;

        public AppStatisticsService()
        {
            // Both services are resolved once, when Current is first read, so they must already be
            // registered with DependencyService by then.
            _deviceInfoService = DependencyService.Get<IDeviceInfoService>();
            _appRecordService = DependencyService.Get<IAppRecordService>();
        }

        #region 记录登录、非中餐版
        /** 每天只执行一次
         *  如果当前设备(profile id)没有记录，立即执行并保存当天时间
         *  否则
         *       记录的日期与DateTime.Today(当前日期)不同，立即执行，更新记录
         */
        public async Task PushLoginIfToadyNotRecordAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            //无Token不获取
            if (!AuthorizationServices.HadToken) return;

            // For a profile id of 42 the key is "login_statistics_key_42", so each profile has its
            // own daily record.
            string saveId = SaveKeyWithProfileId;
            if (!_savedCacheTime.TryGetValue(saveId, out DateTime? m))
            {
                // With nothing stored this yields DateTime.MinValue. Its date is never today, so
                // the API call below runs, which covers the first login on a device.
                m = Preferences.Get(saveId, DateTime.MinValue);
                //DateTime.minValue 不缓存
                if (m != null && m != DateTime.MinValue)
                {
                    _savedCacheTime[saveId] = m;
                }
            }

            //存在记录、并为今天，不查询
            if (m.HasValue && m.Value.Date != DateTime.Today)
            {
                try
                {
                    //API接口调用
                    LoginStatisticsResultDto loginStatisticsResult = await _appRecordService.LoginStatisticsAsync(LoginStatisticsParam, cancellationToken);
                    // Only a returned LoginDate is saved. If it is null nothing changes and the
                    // next call tries again.
                    if (loginStatisticsResult.LoginDate != null)
                    {
                        _savedCacheTime[saveId] = loginStatisticsResult.LoginDate;
                        Preferences.Set(saveId, (DateTime)loginStatisticsResult.LoginDate);
                    }
                }
                catch (System.Exception e)
                {
                    // The exception is swallowed. Because no date is saved, the next call retries
                    // the report.
                    string s = e.StackTrace;
                }
            }
        }

        private string SaveKeyWithProfileId
        {
            get { return SaveLoginStatisticsKey + "_" + PreferenceService.Id; }
        }

        private LoginStatisticsParam LoginStatisticsParam
        {
            get
            {
                // Built on first use and then reused, so device and version values are read only
                // once per instance.
                if (_loginStatisticsParam == null)
                {
                    _loginStatisticsParam = new LoginStatisticsParam()
                    {
                        PlatformType = GetPlatformType(),
                        PlatformUUId = _deviceInfoService.DeviceUUId,
                        PlatformVersion = _deviceInfoService.DeviceOsVersion,
                        AppVersion = Constants.VersionName
                    };
                }
                return _loginStatisticsParam;
            }
        }

        private string GetPlatformType()
        {
            // The enum's numeric value is sent as a string. Platforms other than Android and iOS
            // get Default.
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                return ((int)PlatformType.PlatformAndorid).ToString();
            }
            else if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                return ((int)PlatformType.PlatformIOS).ToString();
            }
            return ((int)PlatformType.Default).ToString();
        }
        #endregion


    }
}

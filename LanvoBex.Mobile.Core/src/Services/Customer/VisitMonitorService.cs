using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;


namespace LanvoBex.Mobile.Core.Services.Customer
{
    /// <summary>
    /// Watches the device location and raises MonitorShouldAutoSignOutHandler when the user is 500
    /// meters or more from an open visit. Each location fix triggers a query for visiting CP
    /// pharmacy sign-ins. The result reaches OnNext on the synchronization context captured at
    /// start, where the first visit's distance is checked. Only one fix is handled at a time. The
    /// fix interval is 20 seconds times a delay factor, which DelayPeriod doubles up to 8 and
    /// ResetPeriod sets back to 1.
    /// </summary>
    public class VisitMonitorService : IObserver<(AMapLocationInfo, List<SignInInfoDto>)>
    {
        public event EventHandler<SignInInfoDto> MonitorShouldAutoSignOutHandler;
        
        private  static Lazy<VisitMonitorService> _lazy = new Lazy<VisitMonitorService>(() =>
        {
            return new VisitMonitorService();
        });
        public static VisitMonitorService Instance => _lazy.Value;
        private const int AutoSignOutRadiusMeter= 500;
        ALocation.LocationClient _locationClient;
        readonly IAMapService _aMapService;
        IVisitService _visitService;
        private static readonly TimeSpan ForegroundInterval=TimeSpan.FromSeconds(20);
        /// <summary>
        /// 增加延迟时的延迟系数
        /// </summary>
        private int _delayFactor = 1;
        /// <summary>
        /// 当前正在执行签退操作
        /// </summary>
        private volatile bool _isDoingSignOut;
        
        private VisitMonitorService()
        {
            _aMapService = DependencyService.Get<IAMapService>();
        }

        internal void Run()
        {
            ResetAndStartLocationClient();
        }

        internal void DelayPeriod()
        {
            // Stops the current client, then starts a new one with the longer interval.
            Stop();
            Delay();
            ResetAndStartLocationClient();
        }

        internal void ResetPeriod()
        {
            // At the base factor, the running client is left as it is.
            if (_delayFactor==1)
            {
                return;
            }
            _delayFactor = 1;
            Stop();
            ResetAndStartLocationClient();
        }

        private void Delay()
        {
            // The factor goes 1, 2, 4, 8, 8, so the interval goes 20, 40, 80, 160 seconds and
            // stays at 160.
            var newFactor = Math.Min(8, _delayFactor * 2);
            _delayFactor = newFactor;
        }

        private void ResetAndStartLocationClient()
        {
            _visitService = DependencyService.Get<IVisitService>();
            
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    Interval = ForegroundInterval * _delayFactor,
                    IsNeedAddress = false,
                    IsLocationOnce = false,
                }
            };
           
            // Failed fixes, and fixes that arrive while a check is in progress, are dropped. The
            // flag is set before the asynchronous query, so fixes that arrive during the query are
            // skipped too.
            _locationClient.ToObservable()
                           .Where(location=> !_isDoingSignOut&&location.ErrorCode==LocationErrorCode.Success)
                           .Do(_ =>
                                {
                                    _isDoingSignOut = true;
                                })
                           .SelectMany(async location => 
                           {
                               var signedInfos = await _visitService
                                                 .QuerySignInInfoAsync(new SignInfoQueryCondition
                                                 {
                                                     BusinessLine= Data.Enums.BusinessLineEnum.CP,
                                                     CpChannelType= Data.Enums.CpChannelType.Pharmacy,
                                                     Visiting=true
                                                 }).IgnoreExceptionAsync(true);
                               
                               // A null result becomes an empty list, so AutoSignOut still runs
                               // and clears _isDoingSignOut.
                               return (location,signedInfos??new List<SignInInfoDto>());
                           })
                           .SubscribeOn(Scheduler.Default)
                           .ObserveOn(SynchronizationContext.Current)
                           .Subscribe(this);
        }
        
        //检测是否需要执行离开围栏的签退操作
        private void AutoSignOut(AMapLocationInfo locationInfo, List<SignInInfoDto> signInfos)
        {
            if (signInfos?.Count > 0)
            {
                StartAutoSignOut(signInfos, locationInfo);
            }

            // Cleared in every case, so the next fix gets processed.
            _isDoingSignOut = false;
        }
       
        private  void StartAutoSignOut(IEnumerable<SignInInfoDto> signInInfoDtos, AMapLocationInfo locationInfo)
        {
            if (locationInfo==null|| locationInfo.ErrorCode != 0)
            {
                return;
            }
            // Only the first returned visit is checked.
            var signInfoDto = signInInfoDtos?.FirstOrDefault();
            if (signInfoDto==null)
            {
                return;
            }
            double distance = 0;
            // Prefers the customer's stored coordinates and falls back to the sign-in position. If
            // both are missing or zero, distance stays 0 and no event is raised.
            if (signInfoDto.CustomerLatitude != null
                 && signInfoDto.CustomerLatitude != 0
                 && signInfoDto.CustomerLongitude != null
                 && signInfoDto.CustomerLongitude != 0)
            {
                distance = _aMapService.CalculatDistance(
                    new Latlng(signInfoDto.CustomerLatitude.Value, signInfoDto.CustomerLongitude.Value),
                    new Latlng(locationInfo.Latitude, locationInfo.Longitude));
            }
            else if (signInfoDto.SignInLatitude != null
                       && signInfoDto.SignInLatitude != 0
                       && signInfoDto.SignInLongitude != null
                       && signInfoDto.SignInLongitude != 0)
            {
                distance = _aMapService.CalculatDistance(
                    new Latlng(signInfoDto.SignInLatitude.Value, signInfoDto.SignInLongitude.Value),
                    new Latlng(locationInfo.Latitude, locationInfo.Longitude));
            }
            // For example, 520 m raises the event and 480 m does not.
            if (distance >= AutoSignOutRadiusMeter)
            {
                SendAutoSignOutSatisfiedInfo(signInfoDto);
            }
        }
        private void SendAutoSignOutSatisfiedInfo(SignInInfoDto signInInfoDto)
        {
            MonitorShouldAutoSignOutHandler?.Invoke(this, signInInfoDto);
        }
        public void Stop()
        {
            _locationClient?.Stop();
            _locationClient?.Dispose();
            _locationClient = null;
        }

        public void OnCompleted()
        {
            
        }

        /// <summary>
        /// Errors are ignored. By Rx rules, no further fixes reach this observer after an error
        /// until ResetAndStartLocationClient subscribes again.
        /// </summary>
        public void OnError(Exception error)
        {
            
        }

        public void OnNext((AMapLocationInfo, List<SignInInfoDto>) value)
        {
            AutoSignOut(value.Item1,value.Item2);
        }
    }
}

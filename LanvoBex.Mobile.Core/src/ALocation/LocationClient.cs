/*
 * Wraps a platform location client, forwarding start, stop, events and options, and adds a cache
 * of the last good fix. Each fix with error code 0 from StartLocationAsync or the observable is
 * kept in a static field and saved as JSON in Xamarin.Essentials Preferences. When a fix fails and
 * Option.UseCache is set, the cached fix is returned instead. The cache is loaded from Preferences
 * if the field is empty. LocationObserver splits observed values by the same error-code test.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using Rg.Plugins.Popup.Enums;
using Newtonsoft.Json;
using System.Reactive.Linq;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Essentials;
using LanvoBex.Mobile.Logging;

namespace LanvoBex.Mobile.Core.ALocation
{
    public class LocationClient : ILocationClient
    {
        /// <summary>
        /// Preferences key under which the last good fix is stored as JSON.
        /// </summary>
        private const string LocationKey = "save_location";
        private const string LogTag = nameof(LocationClient);
        private readonly ILocationClient _realClient;
        /// <summary>
        /// Static, so every LocationClient shares one cached fix.
        /// </summary>
        private static AMapLocationInfo _currentLocation = null;

        private static readonly LocationOption DefaultOption = new LocationOption();

        public LocationClient()
        {
            _realClient = WPlatform.Instance.LocationFactory.CreateLocationClient();
            // The setter forwards to the wrapped client, so the wrapped client is handed the
            // single static DefaultOption object.
            Option = DefaultOption;
        }

        /// <summary>
        /// Per instance: each LocationClient reads Preferences at most once, even though the cached
        /// fix itself is static.
        /// </summary>
        private bool CacheLoaded { get; set; } = false;

        public void Dispose()
        {
            _realClient?.Dispose();
        }

        public event EventHandler<AMapLocationInfo> LocationChanged
        {
            add => _realClient.LocationChanged += value;
            remove => _realClient.LocationChanged -= value;
        }

        public async Task<AMapLocationInfo> StartLocationAsync(CancellationToken cancellationToken = default)
        {
            var locInfo = await _realClient.StartLocationAsync(cancellationToken);

            if (null != locInfo && (int)locInfo.ErrorCode == 0)
            {
                // Not awaited: CurrentLocationInfo is set before the first await, so it is current
                // on return, while the Preferences write finishes later on a pool thread.
                SaveToCacheAsync(locInfo);
                return locInfo;
            }

            // On a null or failed fix with UseCache on, the cached fix replaces it; for example, a
            // fix with a nonzero error code comes back as the last stored code-0 fix.
            if (Option.UseCache)
            {
                if (null == CurrentLocationInfo)
                {
                    LoadCurrentLocation();
                }

                if (null != CurrentLocationInfo && (int)CurrentLocationInfo.ErrorCode == 0)
                {
                    return CurrentLocationInfo;
                }
            }

            // Reached when caching is off or no usable cached fix exists; the value may be null.
            return locInfo;
        }



        public IObservable<AMapLocationInfo> ToObservable()
        {
            return _realClient.ToObservable()
                .Select(location =>
                {
                    var useCache = Option.IsNeedAddress;
                    // Stricter than StartLocationAsync: a code-0 fix at exactly latitude 0 and
                    // longitude 0 also counts as failed and falls through to the cache.
                    if (null != location && (int)location.ErrorCode == 0 && (location.Latitude != 0 || location.Longitude != 0))
                    {
                        Logger.Info($"{LogTag}: location succeed: lat:{location.Latitude}, lng:{location.Longitude}");
                        SaveToCacheAsync(location);
                        return location;
                    }

                    if (Option.UseCache)
                    {
                        Logger.Info($"{LogTag}:location failed, load from cache, lat:{location?.Latitude}," + $"lng:{location?.Longitude}");
                        if (null == CurrentLocationInfo)
                        {
                            LoadCurrentLocation();
                        }

                        if (null != CurrentLocationInfo && (int)CurrentLocationInfo.ErrorCode == 0)
                        {
                            return CurrentLocationInfo;
                        }
                    }

                    return location;
                });
        }

        public void StartLocation()
        {
            _realClient.StartLocation();
        }

        public void Stop()
        {
            _realClient.Stop();
        }

        public LocationOption Option
        {
            get => _realClient.Option;
            set => _realClient.Option = value;
        }

        public static AMapLocationInfo CurrentLocationInfo
        {
            get => _currentLocation;
            // Replaces the field only if it still equals the value read as the comparand; if
            // another thread swaps it in between, this write is dropped.
            private set => System.Threading.Interlocked.CompareExchange<AMapLocationInfo>(
                ref _currentLocation, value, _currentLocation);
        }

        private async Task SaveCurrentLocationAsync(AMapLocationInfo location)
        {
            if (null != location && (int)location.ErrorCode == 0)
            {
                CurrentLocationInfo = location;
                // JSON serialization and the Preferences write run on the thread pool; the awaited
                // task completes when they finish.
                await Task.Run(() =>
                {
                    var json = JsonConvert.SerializeObject(location);
                    Preferences.Set(LocationKey, json);
                });
            }
        }

        private Task SaveToCacheAsync(AMapLocationInfo location)
        {
            return SaveCurrentLocationAsync(location);
        }
        

        private void LoadCurrentLocation()
        {
            if (CacheLoaded) return;
            var infoJson = Preferences.Get(LocationKey, null);
            if (!string.IsNullOrEmpty(infoJson))
            {
                CurrentLocationInfo = JsonConvert.DeserializeObject<AMapLocationInfo>(infoJson);
            }
            // Set even when nothing was stored, so later misses skip Preferences; a
            // deserialization exception skips this line and leaves the load open to retry.
            CacheLoaded = true; 
        }
    }

    public class LocationObserver : IObserver<AMapLocationInfo>
    {
        public Action<AMapLocationInfo> OnSucceed { get; set; }

        public Action<AMapLocationInfo> OnFailed { get; set; }

        public Action OnComplete { get; set; }

        public virtual void OnCompleted()
        {
            OnComplete?.Invoke();
        }

        public virtual void OnError(Exception error)
        {
        }

        /// <summary>
        /// Routes by error code alone: 0 goes to OnSucceed and any other value to OnFailed; unset
        /// callbacks are skipped.
        /// </summary>
        public void OnNext(AMapLocationInfo value)
        {
            if ((int)value.ErrorCode == 0)
            {
                OnSucceed?.Invoke(value);
            }
            else
            {
                OnFailed?.Invoke(value);
            }
        }
    }
}

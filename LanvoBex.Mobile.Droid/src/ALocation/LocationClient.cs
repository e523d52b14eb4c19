/*
 * Wraps the AMap native location client so results can be read as a one-shot task, an observable
 * stream or an event. The constructor registers a listener that holds only a weak reference back
 * to this client, then applies a default option. Each native fix goes from
 * MyLocationListener.OnLocationChanged to Result, which converts it asynchronously and passes it
 * to LocationResult. LocationResult delivers the fix to the subject behind ToObservable, to the
 * pending StartLocationAsync task and to LocationChanged. _resultSource is the shared state:
 * StartLocationAsync creates or reuses it, the first fix completes and clears it, and Stop, token
 * cancellation or Dispose cancel and clear it.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Locations;
using Com.Amap.Api.Location;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Droid.Extension;
using Application = Android.App.Application;

namespace LanvoBex.Mobile.Droid.ALocation
{
    public class LocationClient : ILocationClient, IDisposable
    {
        private readonly AMapLocationClient _mapLocationClient;
        private LocationOption _option;
        private TaskCompletionSource<AMapLocationInfo> _resultSource;
        private Subject<AMapLocationInfo> _locationSubject = new Subject<AMapLocationInfo>();
        /// <summary>
        /// Volatile so that CheckDisposed on any thread sees disposal; once true, every public
        /// entry point throws ObjectDisposedException.
        /// </summary>
        private volatile bool _isDisposed;

        internal LocationClient()
        {
            _mapLocationClient = new AMapLocationClient(Application.Context);
            _mapLocationClient.SetLocationListener(new MyLocationListener(this));
            Option = new LocationOption();
        }

        public void Dispose()
        {
            TryDispose();
        }

        private void TryDispose()
        {
            if (_isDisposed)
            {
                return;
            }

            try
            {
                _mapLocationClient.OnDestroy();
                _mapLocationClient.Dispose();
                _isDisposed = true;

                // The subject is disposed but not nulled, so LocationSubject keeps returning this
                // disposed instance afterwards.
                if (_locationSubject is { IsDisposed: false })
                {
                    _locationSubject.Dispose();
                }

                // Cancels the pending task so a caller awaiting StartLocationAsync sees
                // cancellation instead of waiting for a fix that will not come.
                _resultSource?.TrySetCanceled();
                ReleaseSource();
                LocationChanged = null;
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Set again here so the client still counts as disposed when native teardown
                // throws, and a second Dispose returns at the first check.
                _isDisposed = true;
            }
        }

        private void ReleaseSource()
        {
            _resultSource = null;
        }

        /// <summary>
        /// Builds a new subject only when the field is null; the field starts non-null.
        /// </summary>
        private Subject<AMapLocationInfo> LocationSubject =>
            _locationSubject ?? (_locationSubject = new Subject<AMapLocationInfo>());

        public event EventHandler<AMapLocationInfo> LocationChanged;

        public Task<AMapLocationInfo> StartLocationAsync(CancellationToken cancellationToken = default)
        {
            CheckDisposed();

            // An outstanding uncanceled source is reused, so overlapping callers get the same task
            // and one fix completes them all.
            if (_resultSource == null || _resultSource.Task.IsCanceled)
            {
                _resultSource = new TaskCompletionSource<AMapLocationInfo>();
            }

            // The callback reads _resultSource when the token fires, not the instance created
            // above, and it cancels only a task that is still running before clearing the field.
            cancellationToken.Register(() =>
            {
                if (_resultSource == null || _resultSource.Task.IsCompleted || _resultSource.Task.IsCanceled ||
                    _resultSource.Task.IsFaulted)
                {
                    return;
                }

                _resultSource.TrySetCanceled();
                ReleaseSource();
            });

            // Native location starts only after the source exists, so a fix cannot arrive with no
            // task to complete.
            StartLocation();
            return _resultSource.Task;
        }

        public IObservable<AMapLocationInfo> ToObservable()
        {
            CheckDisposed();
            // Each subscription starts native location, emits one true and completes; SelectMany
            // then switches to the shared hot subject, so a subscriber receives only fixes that
            // arrive after it subscribes.
            return Observable.Create<bool>((observer, token) =>
                {
                    if (!token.IsCancellationRequested)
                    {
                        StartLocation();
                        observer.OnNext(true);
                        observer.OnCompleted();
                    }

                    return Task.CompletedTask;
                }
            ).SelectMany(start => LocationSubject.AsObservable());
        }

        /// <summary>
        /// Gives false when the LocationManager service cannot be obtained.
        /// </summary>
        public bool IsLocationEnabled =>
            (Application.Context.GetSystemService(Context.LocationService) as LocationManager)?.IsLocationEnabled ??
            false;

        public void StartLocation()
        {
            CheckDisposed();
            _mapLocationClient.StartLocation();
        }

        public void Stop()
        {
            CheckDisposed();
            // Cancels the pending task before stopping native updates, so awaiters are not left
            // waiting.
            _resultSource?.TrySetCanceled();
            ReleaseSource();
            _mapLocationClient.StopLocation();
        }

        public LocationOption Option
        {
            get => _option;
            set
            {
                _option = value;
                _mapLocationClient.SetLocationOption(_option.ToNative());
            }
        }

        private void CheckDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(LocationClient));
            }
        }

        /// <summary>
        /// async void, so the listener does not wait for conversion and gets no exception back;
        /// address data is requested only when the current option asks for it.
        /// </summary>
        internal async void Result(AMapLocation location)
        {
            var info = new AMapLocationInfo();
            await info.ApplyFromNativeLocationAsync(location, _option?.IsNeedAddress ?? false);
            LocationResult(info);
        }

        private void LocationResult(AMapLocationInfo locationInfo)
        {
            // A fix whose conversion finishes after Dispose throws here and is not delivered.
            CheckDisposed();
            if (_locationSubject is { IsDisposed: false })
            {
                _locationSubject.OnNext(locationInfo);
            }

            // Completes the one-shot task at most once, then clears it; later fixes reach only the
            // subject and the event until StartLocationAsync is called again.
            if (_resultSource != null && !_resultSource.Task.IsCanceled)
            {
                _resultSource.TrySetResult(locationInfo);
                ReleaseSource();
            }

            LocationChanged?.Invoke(this, locationInfo);
        }
    }

    public class MyLocationListener : Java.Lang.Object, IAMapLocationListener
    {
        /// <summary>
        /// Weak so the native listener does not keep the client alive; once it is collected,
        /// incoming fixes are dropped.
        /// </summary>
        private readonly WeakReference<LocationClient> _locationClientRef;

        public MyLocationListener(LocationClient client)
        {
            _locationClientRef = new WeakReference<LocationClient>(client);
        }

        public void OnLocationChanged(AMapLocation location)
        {
            if (_locationClientRef.TryGetTarget(out var client))
            {
                client.Result(location);
            }
        }
    }
}

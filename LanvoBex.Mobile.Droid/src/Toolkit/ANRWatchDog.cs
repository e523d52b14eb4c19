/*
 * Detects a stalled main thread. A background loop posts a callback to the main looper and waits
 * for the timeout, five seconds by default. If the callback has not cleared the shared signal by
 * then, the loop records the main thread's stack trace as a Java error. The signal and the traced
 * flag are shared between the loop and the main-thread callback. Start cancels any previous loop,
 * and the lifecycle observer stops it when the owner is destroyed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Lifecycle;
using LanvoBex.Mobile.Core;
using NLog;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Droid.Toolkit
{
    public class ANRWatchDog 
    {
        private readonly Handler _mainHandler = new Handler(Looper.MainLooper);
        private TimeSpan _timeoutInterval;
        private CancellationTokenSource _cancellationTokenSource;
        private volatile int _singal;
        private volatile bool _isTraced;
        private static readonly TimeSpan DEFAULT_ANR_TIMEOUT = TimeSpan.FromSeconds(5);

        private ILogger logger;

        private ANRWatchDog(Lifecycle lifecycle, TimeSpan? traceInterval)
        {
            _timeoutInterval = traceInterval ?? DEFAULT_ANR_TIMEOUT;
            logger = DependencyService.Get<LanvoBex.Mobile.Droid.LoggerFactory>().CreateLogger();
            lifecycle.AddObserver(new WatchDogLifecycleObserver(this));
        }

        public static ANRWatchDog Create(Lifecycle lifecycle, TimeSpan? traceInterval= null)
        {
            return new ANRWatchDog(lifecycle, traceInterval);
        }

        public void Start()
        {
            Stop();
            _cancellationTokenSource = new CancellationTokenSource();
            Task.Run(() =>
            {
                Run(_cancellationTokenSource.Token);
            }, _cancellationTokenSource.Token);
        }

        private void Run(CancellationToken token)
        {
            bool tracingEnd = false;
            // Cancellation sets the loop flag and also makes the wait below throw
            // OperationCanceledException, which ends the task.
            token.Register(() => { tracingEnd = true; });

            while (!tracingEnd)
            {
                // A new ping is posted only after the previous one was answered, so a blocked main
                // thread does not pile up callbacks.
                if (_singal == 0)
                {
                    Interlocked.Increment(ref _singal);
                    _mainHandler.Post(HandlerCallback);
                    Task.Delay(_timeoutInterval, token).Wait(token);
                }

                if (tracingEnd)
                    break;

                // A signal still set after the wait means the main thread did not run the callback
                // within the timeout. The pending callback is removed and the signal reset, and
                // _isTraced keeps the same stall from being reported again until a callback gets
                // through.
                if (_singal != 0 && !_isTraced)
                {
                    _mainHandler.RemoveCallbacks(HandlerCallback);
                    Interlocked.Exchange(ref _singal, 0);
                    Trace();
                    _isTraced = true;
                }
            }
        }

        private bool EnsureAnr()
        {
            if (Android.App.Application.Context.GetSystemService(Context.ActivityService) is ActivityManager am)
            {
                var processesInErrorState = am.ProcessesInErrorState;
                if (processesInErrorState != null)
                {
                    foreach (var info in processesInErrorState)
                    {
                        if (info.Pid == Process.MyPid() && info.Condition == ProcessError.AnrState)
                            return true;
                    }
                }
            }

            return false;
        }

        private void HandlerCallback()
        {
            _isTraced = false;
            Interlocked.MemoryBarrier();
            Interlocked.Exchange(ref _singal, 0);
        }

        private void Trace()
        {
            try
            {
                if (Looper.MainLooper != null)
                {
                    // Only the main thread's stack is captured, and any failure while capturing or
                    // tracking it is ignored.
                    var stackTrace = Looper.MainLooper.Thread.GetStackTrace();
                    var anrException = new Java.Lang.Error("SFA-ANR:Suspect ANR DETECTED:\n");
                    anrException.SetStackTrace(stackTrace);
                    anrException.Track();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Cancelling ends the running loop; clearing the source makes a second call do nothing.
        /// </summary>
        public void Stop()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = null;
            }
        }
    }
}
